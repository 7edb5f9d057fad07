/*
 * Maps a group account to header display data with two title and value pairs: the total fund value
 * titled with today's date, and the account number. GetDisplayData validates the input and decides
 * whether a header exists, while the private helpers build it using the current UTC time from the
 * injected provider.
 */
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Date;
using Bellalin.Mobile.Application.Support.Error.Exception;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.DisplayData.GroupAccounts;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Core.Mappers
{
    public class GroupAccountHeaderDisplayDataMapper : IGroupAccountHeaderDisplayDataMapper
    {
        public GroupAccountHeaderDisplayDataMapper(IDateTimeProvider dateTimeProvider)
        {
            _dateTimeProvider = dateTimeProvider;
        }

        public GroupAccountHeaderDisplayData GetDisplayData(GroupAccount groupAccount)
        {
            Throw.IfNull(groupAccount, nameof(groupAccount));
            // A null account throws, but a missing valuation or a null or empty account number
            // returns null, meaning no header, so callers must handle null.
            return groupAccount.Valuation.HasValue && groupAccount.AccountNumber.IsNotNullOrEmpty() ? CreateHeaderDisplayData(groupAccount) : null;
        }

        #region Implementation

        private GroupAccountHeaderDisplayData CreateHeaderDisplayData(GroupAccount groupAccount)
        {
            // The valuation is shown as a currency string followed by an asterisk;
            // GetValueOrDefault never falls back to the default here because only accounts with a
            // valuation reach this method.
            return new GroupAccountHeaderDisplayData
            {
                TitleOne = GetFormattedFundValueTitle(),
                ValueOne = $"{groupAccount.Valuation.GetValueOrDefault().ToCurrencyString()}*",
                TitleTwo = InvestmentPortfolioDetailStrings.AccountNumber,
                ValueTwo = groupAccount.AccountNumber
            };
        }

        private string GetFormattedFundValueTitle()
        {
            return string.Format(InvestmentPortfolioDetailStrings.TotalFundValueAsAtFormat,
                DateTimeValueConverter.GetProductFormattedDate(_dateTimeProvider.CurrentDateTimeUtc()));
        }

        #endregion

        #region Fields


        private readonly IDateTimeProvider _dateTimeProvider;

        #endregion
    }
}
