using System;
using System.Collections.Generic;
using System.Linq;
using Bellalin.Mobile.Models.PlatformAccount;
using Bellalin.Mobile.Models.Products;
using Bellalin.Mobile.Models.Products.BellalinOnline;
using Bellalin.Mobile.ViewModels.DisplayData.Propositions;

namespace Bellalin.Mobile.Models.Customer
{
    /// <summary>
    /// The signed-in customer and everything they hold, as last retrieved from the insurer.
    /// </summary>
    public class Customer
    {
        private DateTime? _currentUtcDateTime;

        public string PartyId { get; set; }

        public ProfileInfo Profile { get; set; }

        /// <summary>
        /// The data-protection level the customer has reached; products above it are locked.
        /// </summary>
        public int CustomerDpaLevel { get; set; }

        public IList<Product> Products { get; set; } = new List<Product>();

        public IList<GroupAccount> GroupAccounts { get; set; } = new List<GroupAccount>();

        public IList<NorravoGroupAccount> NorravoGroupAccounts { get; set; } = new List<NorravoGroupAccount>();

        public PlatformAccounts PlatformAccounts { get; set; } = new PlatformAccounts();

        public IList<Eligibility> Eligibilities { get; set; } = new List<Eligibility>();

        public IList<ValueAddedService> ValueAddedServices { get; set; } = new List<ValueAddedService>();

        /// <summary>
        /// The partner and campaign cards (propositions) offered to the customer on the dashboard.
        /// </summary>
        public IList<Proposition> Propositions { get; set; } = new List<Proposition>();

        /// <summary>
        /// The server's time when the customer was retrieved, so date rules do not depend on the
        /// device clock; the device's UTC time until the server has supplied one.
        /// </summary>
        public DateTime CurrentUtcDateTime
        {
            get => _currentUtcDateTime ?? DateTime.UtcNow;
            set => _currentUtcDateTime = value;
        }

        /// <summary>
        /// The product with this number; else the platform sub-account with it, as a MyMoney
        /// pension (its screens and payments take it as one); else null.
        /// </summary>
        public Product GetProduct(string policyNumber) =>
            Products?.FirstOrDefault(p => p != null && p.PolicyNumber == policyNumber) ?? AsPlatformPension(GetSubAccountProduct(policyNumber));

        private static PensionProduct AsPlatformPension(SubAccount account) => account == null ? null : new PensionProduct
        {
            PolicyNumber = account.AccountNumber,
            SecurePolicyNumber = account.SecureAccountNumber,
            DisplayName = account.DisplayName,
            PensionProvider = "MyMoney",
            HasFundValue = account.Valuation.HasValue,
            FundValue = account.Valuation,
            IsLoadingCompleted = true
        };

        public Product GetProductSecure(string securePolicyNumber) =>
            Products?.FirstOrDefault(p => p != null && p.SecurePolicyNumber == securePolicyNumber);

        /// <summary>The group or Norravo group account with this number, or null.</summary>
        public GroupAccount GetGroupAccount(string accountNumber) =>
            (GroupAccounts ?? new List<GroupAccount>()).Concat(NorravoGroupAccounts ?? new List<NorravoGroupAccount>())
                .FirstOrDefault(a => a != null && a.AccountNumber == accountNumber);

        /// <summary>
        /// The platform sub-account with this account number, or null.
        /// </summary>
        public SubAccount GetSubAccountProduct(string accountNumber) =>
            PlatformAccounts?.MyMoneyAccounts?
                .Where(a => a?.SubAccounts != null)
                .SelectMany(a => a.SubAccounts)
                .FirstOrDefault(s => s != null && s.AccountNumber == accountNumber);

        /// <summary>
        /// The secure number the insurer's web pages know the policy by: the platform
        /// sub-account's when the policy is held on the platform, otherwise the product's.
        /// </summary>
        public string GetSecureExternalPolicyNumber(string policyNumber) =>
            GetSubAccountProduct(policyNumber)?.SecureAccountNumber ?? GetProduct(policyNumber)?.SecurePolicyNumber;

        /// <summary>
        /// MyDrive is open to customers holding an online motor policy that includes it.
        /// </summary>
        public bool IsEligibleForMyDrive() =>
            Products?.OfType<BellalinOnlineMotorProduct>().Any(p => p.MyDriveProduct != null) == true;
    }
}
