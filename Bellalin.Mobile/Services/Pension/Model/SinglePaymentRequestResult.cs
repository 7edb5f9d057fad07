using System;
using Bellalin.Mobile.Models.Pension;

namespace Bellalin.Mobile.Services.Pension.Model
{
    /// <summary>
    /// A one-off payment request as the insurer recorded it: its reference, the amounts, and how to
    /// pay it (the bank details of a transfer, or the card payment page).
    /// </summary>
    public class SinglePaymentRequestResult
    {
        public string Reference { get; set; }

        public decimal PaymentAmount { get; set; }

        public decimal TaxReliefAmount { get; set; }

        public PaymentMethod PaymentMethod { get; set; }

        public string PaymentStatus { get; set; }

        public DateTime Requested { get; set; }

        public BankDetails BankDetails { get; set; }

        public string CardPaymentUrl { get; set; }
    }

    public class BankDetails
    {
        public string AccountName { get; set; }

        public string SortCode { get; set; }

        public string AccountNumber { get; set; }

        /// <summary>The payment's reference on the transfer, with {PolicyNumber} and {Reference} in it.</summary>
        public string ReferenceFormat { get; set; }
    }
}
