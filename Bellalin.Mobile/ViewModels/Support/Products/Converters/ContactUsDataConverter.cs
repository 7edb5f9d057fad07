using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models.Products;

namespace Bellalin.Mobile.ViewModels.Support.Products.Converters
{
    /// <summary>
    /// Groups the customer's products into the insurance, retirement and investment sections of the
    /// contact us screen, in that order. A product goes in the section whose product type list holds
    /// its ProductType (compared as exact text); products in no list are left out. Investment
    /// platform group accounts go in the investment section. Each section lists a title once, in the
    /// order first met, and empty sections are left out. The app supplies the section titles and
    /// product type lists.
    /// </summary>
    public abstract class ContactUsDataConverter : IContactUsDataConverter
    {
        private readonly ISupportItemTitleConverter _titleConverter;

        protected ContactUsDataConverter(ISupportItemTitleConverter titleConverter)
        {
            _titleConverter = titleConverter ?? throw new ArgumentNullException(nameof(titleConverter));
        }

        protected abstract string InsuranceSectionTitle { get; }

        protected abstract string RetirementSectionTitle { get; }

        protected abstract string InvestmentSectionTitle { get; }

        protected abstract IList<string> InsuranceProductTypes { get; }

        protected abstract IList<string> RetirementProductTypes { get; }

        protected abstract IList<string> InvestmentProductTypes { get; }

        public IList<KeyValuePair<string, IList<string>>> Convert(IList<Product> products, IList<GroupAccount> groupAccounts)
        {
            var productList = (products ?? new List<Product>()).Where(product => product != null).ToList();
            var sections = new List<KeyValuePair<string, IList<string>>>();

            AddSection(sections, InsuranceSectionTitle, TitlesOf(productList, InsuranceProductTypes));
            AddSection(sections, RetirementSectionTitle, TitlesOf(productList, RetirementProductTypes));

            var investmentTitles = TitlesOf(productList, InvestmentProductTypes)
                .Concat((groupAccounts ?? new List<GroupAccount>())
                    .Where(account => account != null && account.AccountType == GroupAccountType.InvestmentPlatform)
                    .Select(account => _titleConverter.GetTitle(account)));
            AddSection(sections, InvestmentSectionTitle, investmentTitles);

            return sections;
        }

        private IEnumerable<string> TitlesOf(IEnumerable<Product> products, IList<string> productTypes)
        {
            var types = productTypes ?? new List<string>();

            return products
                .Where(product => types.Contains(product.ProductType))
                .Select(product => _titleConverter.GetTitle(product));
        }

        private static void AddSection(IList<KeyValuePair<string, IList<string>>> sections, string title, IEnumerable<string> itemTitles)
        {
            var items = itemTitles
                .Where(itemTitle => !string.IsNullOrEmpty(itemTitle))
                .Distinct()
                .ToList();

            if (items.Count > 0)
            {
                sections.Add(new KeyValuePair<string, IList<string>>(title, items));
            }
        }
    }
}
