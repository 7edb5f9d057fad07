/*
 * Compound view that inflates the summary layout into itself and exposes each value label as a
 * string property. All three constructors call Initialize, so the labels are found and the fixed
 * captions set whether the view is built in code or inflated from XML. Each getter returns its
 * label's current text, and each setter writes the text together with a font: installment amounts
 * in bold, the other values in semi-bold. QuoteDetailView fills these properties once after
 * inflating its layout.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using SolsaVia.Core.StringResources;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    public class QuoteSummaryView : LinearLayout
    {
        /// <summary>
        /// Labels for the changing values; each is assigned once in Initialize and then read or
        /// written only through its matching property.
        /// </summary>
        private TextView _labelQuoteReferenceValue;
        private TextView _labelCurrentInstallment;
        private TextView _labelNewInstallment;
        private TextView _labelCurrentRegistration;
        private TextView _labelNewRegistration;
        private TextView _labelPremiumValue;
        private TextView _labelDateValue;
        private TextView _labelCurrentYearlyInstallment;
        private TextView _labelNewYearlyInstallment;
        private TextView _labelPremiumTitle;

        public string QuoteReferenceText
        {
            get => _labelQuoteReferenceValue.Text;
            set => _labelQuoteReferenceValue.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        /// <summary>
        /// The current and new installment values are the only ones set in bold; every other setter
        /// uses semi-bold.
        /// </summary>
        public string CurrentInstallmentText
        {
            get => _labelCurrentInstallment.Text;
            set => _labelCurrentInstallment.SetTextAndFont(value, FontStyle.MonserratBold);
        }

        public string NewInstallmentText
        {
            get => _labelNewInstallment.Text;
            set => _labelNewInstallment.SetTextAndFont(value, FontStyle.MonserratBold);
        }

        public string CurrentRegistrationText
        {
            get => _labelCurrentRegistration.Text;
            set => _labelCurrentRegistration.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        public string NewRegistrationText
        {
            get => _labelNewRegistration.Text;
            set => _labelNewRegistration.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        /// <summary>
        /// PremiumValue and PremiumTitle are separate labels: QuoteDetailView fills the value from
        /// ChangeInPremium and the title from ChangeInPremiumMessage.
        /// </summary>
        public string PremiumValue
        {
            get => _labelPremiumValue.Text;
            set => _labelPremiumValue.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        public string DateText
        {
            get => _labelDateValue.Text;
            set => _labelDateValue.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        /// <summary>
        /// QuoteDetailView sets these two from CurrentPremiumMessage and NewPremiumMessage.
        /// </summary>
        public string CurrentYearlyInstallment
        {
            get => _labelCurrentYearlyInstallment.Text;
            set => _labelCurrentYearlyInstallment.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        public string NewYearlyInstallment
        {
            get => _labelNewYearlyInstallment.Text;
            set => _labelNewYearlyInstallment.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        public string PremiumTitle
        {
            get => _labelPremiumTitle.Text;
            set => _labelPremiumTitle.SetTextAndFont(value, FontStyle.MonserratSemiBold);
        }

        /// <summary>
        /// Constructor used when the view is created in code.
        /// </summary>
        public QuoteSummaryView(Context context) : base (context)
        {
            Initialize();
        }
        
        /// <summary>
        /// Constructor used when the view is inflated from an XML layout; the attributes are passed
        /// on to LinearLayout.
        /// </summary>
        public QuoteSummaryView(Context context, IAttributeSet attrs) : base (context, attrs)
        {
            Initialize();
        }

        /// <summary>
        /// Also takes a default style attribute. Like the other constructors it ends by calling
        /// Initialize, so every label field is set before any property is used.
        /// </summary>
        public QuoteSummaryView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            // Inflating with this as the root attaches the layout's children to this LinearLayout,
            // which is why the FindViewById calls below find them among its own children.
            View.Inflate(Context, Resource.Layout.layout_summary, this);

            _labelQuoteReferenceValue = FindViewById<TextView>(Resource.Id.labelQuoteReferenceValue);
            _labelCurrentInstallment = FindViewById<TextView>(Resource.Id.labelCurrentInstallment);
            _labelNewInstallment = FindViewById<TextView>(Resource.Id.labelNewInstallment);
            _labelCurrentRegistration = FindViewById<TextView>(Resource.Id.labelCurrentRegistration);
            _labelNewRegistration = FindViewById<TextView>(Resource.Id.labelNewRegistration);
            _labelPremiumValue = FindViewById<TextView>(Resource.Id.labelPremiumValue);
            _labelDateValue = FindViewById<TextView>(Resource.Id.labelDateValue);
            _labelCurrentYearlyInstallment = FindViewById<TextView>(Resource.Id.labelCurrentYearlyInstallment);
            _labelNewYearlyInstallment = FindViewById<TextView>(Resource.Id.labelNewYearlyInstallment);
            _labelPremiumTitle = FindViewById<TextView>(Resource.Id.labelPremiumTitle);
            
            // The caption labels are locals because their text never changes after this method;
            // only the value labels are kept as fields.
            var quoteTitle = FindViewById<TextView>(Resource.Id.textViewYourQuote);
            var quoteReferenceTitle = FindViewById<TextView>(Resource.Id.labelQuoteReference);
            var fromTitle = FindViewById<TextView>(Resource.Id.labelFrom);
            var toTitle = FindViewById<TextView>(Resource.Id.labelTo);
            var currentPerMonthTitle = FindViewById<TextView>(Resource.Id.labelCurrentPerMonth);
            var newPerMonthTitle = FindViewById<TextView>(Resource.Id.labelNewPerMonth);
            var dateTitle = FindViewById<TextView>(Resource.Id.labeldate);
            
            quoteTitle.SetTextAndFont(ReplaceVehicleStrings.YourQuote, FontStyle.MonserratBold);
            quoteReferenceTitle.SetTextAndFont(ReplaceVehicleStrings.QuoteReference, FontStyle.MonserratSemiBold);
            fromTitle.SetTextAndFont(ReplaceVehicleStrings.From, FontStyle.MonserratSemiBold);
            toTitle.SetTextAndFont(ReplaceVehicleStrings.To, FontStyle.MonserratSemiBold);
            // Both per-month captions take the same PerMonth string.
            currentPerMonthTitle.SetTextAndFont(ReplaceVehicleStrings.PerMonth, FontStyle.MonserratSemiBold);
            newPerMonthTitle.SetTextAndFont(ReplaceVehicleStrings.PerMonth, FontStyle.MonserratSemiBold);
            dateTitle.SetTextAndFont(ReplaceVehicleStrings.VehicleReplacementDate, FontStyle.MonserratSemiBold);
        }
    }
}
