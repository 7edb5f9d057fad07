/*
 * Builds the ordered list of display items for one group account's detail screen: a header for the
 * matching group account, one item per group product shown for that account, and a footer.
 * GetDisplayData loads the customer once and passes it to the header and product helpers, which
 * both match on the account number. Any part that comes back null is left out. Each product item
 * comes from a mapper the factory picks for that product. For Norravo accounts the product list
 * narrows to Pending or NotSet products when any exist.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Bellalin.Mobile.Models.Customer;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using SolsaVia.Core.Mappers;

namespace SolsaVia.Core.Behaviors
{
	public class GroupAccountDetailDisplayDataBehavior : IGroupAccountDetailDisplayDataBehavior
	{
		private readonly IBasicRepository<Customer> _customerRepository;
		private readonly IGroupAccountHeaderDisplayDataMapper _groupAccountHeaderDisplayDataMapper;
		private readonly IGroupAccountFooterDisplayDataMapper _groupAccountFooterDisplayDataMapper;
		private readonly IDisplayDataMapperFactory _displayDataMapperFactory;

		public GroupAccountDetailDisplayDataBehavior(IBasicRepository<Customer> customerRepository,
			IGroupAccountHeaderDisplayDataMapper groupAccountHeaderDisplayDataMapper,
			IGroupAccountFooterDisplayDataMapper groupAccountFooterDisplayDataMapper,
			IDisplayDataMapperFactory displayDataMapperFactory)
		{
			_customerRepository = customerRepository;
			_groupAccountHeaderDisplayDataMapper = groupAccountHeaderDisplayDataMapper;
			_groupAccountFooterDisplayDataMapper = groupAccountFooterDisplayDataMapper;
			_displayDataMapperFactory = displayDataMapperFactory;
		}

		/// <summary>
		/// Items are added in header, products, footer order. A customer without this account gives
		/// no header and an empty or null product list, so the result holds at most the footer.
		/// </summary>
		public ObservableCollection<BaseDisplayData> GetDisplayData(string accountNumber)
		{
			var viewModelMapperData = new List<BaseDisplayData>();

			// Waits synchronously on the repository task. The customer may be null, and both
			// helpers handle that through null-conditional access.
			var customer = _customerRepository.Get<Customer>().Result;

			var headerData = GetHeaderDisplayData(accountNumber, customer);
			if (headerData != null)
			{
				viewModelMapperData.Add(headerData);
			}

			var productDisplayData = GetProductDisplayData(accountNumber, customer);
			if (productDisplayData != null)
			{
				viewModelMapperData.AddRange(productDisplayData);
			}

			var groupAccountFooterDisplayData = _groupAccountFooterDisplayDataMapper.GetDisplayData();
			if (groupAccountFooterDisplayData != null)
			{
				viewModelMapperData.Add(groupAccountFooterDisplayData);
			}

			return new ObservableCollection<BaseDisplayData>(viewModelMapperData);
		}

		private BaseDisplayData GetHeaderDisplayData(string accountNumber, Customer customer)
		{
			BaseDisplayData headerData = null;

			// Takes the first group account whose AccountNumber equals the argument exactly; a
			// null customer or null list gives a null header.
			var groupAccount = customer?.GroupAccounts?.FirstOrDefault(a => a.AccountNumber == accountNumber);

			if (groupAccount != null)
			{
				headerData = _groupAccountHeaderDisplayDataMapper.GetDisplayData(groupAccount);
			}

			return headerData;
		}

		private IList<BaseDisplayData> GetProductDisplayData(string accountNumber, Customer customer)
		{
			var productsToDisplay = GetProductsToDisplay(customer, accountNumber);
			// A null product sequence (null customer or products) returns null, which the caller
			// skips. Each product gets its own mapper from the factory, so different product kinds
			// can map to different display data.
			return productsToDisplay?.Select(p =>
			{
				var displayDataMapper = _displayDataMapperFactory.GetProductDisplayDataMapper(p);
				return (BaseDisplayData)displayDataMapper.GetDisplayData(p);
			}).ToList();
		}

		/// <summary>
		/// Selects the group products for this account number; accounts also listed as Norravo
		/// accounts can narrow the list.
		/// </summary>
		private static IEnumerable<GroupProduct> GetProductsToDisplay(Customer customer, string accountNumber)
		{
			// OfType drops products that are not GroupProduct before the account filter is
			// applied.
			var productsToDisplay = customer?.Products?.OfType<GroupProduct>().Where(p => p.AccountNumber == accountNumber);

			// True only when the account number also appears among the customer's Norravo group
			// accounts.
			var isNorravoAccount = customer?.NorravoGroupAccounts?.FirstOrDefault(p => p.AccountNumber == accountNumber) != null;
			// Starts empty so that a non-Norravo account reaches the fallback below with Any()
			// false.
			var activeTransferProducts = new List<GroupProduct>();

			if (isNorravoAccount)
			{
				// For a Norravo account, only Pending or NotSet products are kept, standing for
				// transfers still in progress.
				activeTransferProducts = productsToDisplay?.Where(p =>
					p.Status == GroupStatus.Pending ||
					p.Status == GroupStatus.NotSet).ToList();
			}

			// Falls back to every product on the account when no in-progress product exists or the
			// account is not Norravo. Example: Pending and Active products give only the Pending
			// one, while Active products alone are all shown.
			return activeTransferProducts != null && activeTransferProducts.Any() ? activeTransferProducts : productsToDisplay;
		}
	}
}
