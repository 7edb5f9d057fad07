/*
 * Supplies home-screen data by delegating to injected factories. Product, group account and
 * Norravo group account cards are fetched by tag. An offers section comes from a factory resolved
 * by name at call time. A popular-products section is built from proposition display data. The
 * behavior keeps no state beyond these dependencies.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Application.Support.Injection;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using Bellalin.Mobile.ViewModels.DisplayData.Products;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;
using Bellalin.Mobile.ViewModels.DisplayData.Section;

namespace SolsaVia.Core.Behaviors
{
	public class HomeDisplayDataBehavior : IHomeDisplayDataBehavior
	{
		private readonly ILazyResolver _lazyResolver;
		private readonly IGroupAccountDisplayDataFactory _groupAccountDisplayDataFactory;
		private readonly IProductDisplayDataFactory _productDisplayDataFactory;
		private readonly IPropositionDisplayDataFactory _propositionDisplayDataFactory;
		private readonly INorravoGroupAccountDisplayDataFactory _norravoGroupAccountDisplayDataFactory;

		public HomeDisplayDataBehavior(
			ILazyResolver lazyResolver,
			IGroupAccountDisplayDataFactory groupAccountDisplayDataFactory,
			IProductDisplayDataFactory productDisplayDataFactory,
			IPropositionDisplayDataFactory propositionDisplayDataFactory,
			INorravoGroupAccountDisplayDataFactory norravoGroupAccountDisplayDataFactory)
		{ 
			_lazyResolver = lazyResolver;
			_groupAccountDisplayDataFactory = groupAccountDisplayDataFactory;
			_productDisplayDataFactory = productDisplayDataFactory;
			_propositionDisplayDataFactory = propositionDisplayDataFactory;
			_norravoGroupAccountDisplayDataFactory = norravoGroupAccountDisplayDataFactory;
		}

		/// <summary>
		/// The tag is passed straight through; what a tag selects, and what an unknown tag returns,
		/// is up to the factory.
		/// </summary>
		public CardDisplayData GetProductDisplayData(string tag) => _productDisplayDataFactory.GetDisplayData(tag);

		public CardDisplayData GetGroupAccountDisplayData(string tag) => _groupAccountDisplayDataFactory.GetDisplayData(tag);
		public CardDisplayData GetNorravoGroupAccountDisplayData(string tag) => _norravoGroupAccountDisplayDataFactory.GetDisplayData(tag);

		public async Task<IList<DisplayDataSection>> GetOfferSectionDisplayData()
		{
			// Resolved through the lazy resolver by this registration name each time the method
			// runs, not injected through the constructor.
			var sectionFactory = _lazyResolver.Resolve<IDisplaySectionFactory>("TailoredOffersSectionFactory");
			return await sectionFactory.CreateSection();
		}

		/// <summary>
		/// Returns null unless IsNotNullOrEmpty accepts the propositions, so callers must handle a
		/// missing popular-products section.
		/// </summary>
		public DisplayDataSection GetPropositionSectionDisplayData()
		{
			DisplayDataSection propositionSection = null;

			var propositionsDisplayData = _propositionDisplayDataFactory.GetDisplayData();

			if (propositionsDisplayData.IsNotNullOrEmpty())
			{
				propositionSection = new DisplayDataSection(DisplayDataSectionType.PopularProducts,
					propositionsDisplayData, new DisplayDataPriority { Tier = 150 });
			}

			return propositionSection;
		}
	}
}
