/*
 * Shows a pension policy's details, a transfer value breakdown, two lists of fund names and
 * call-to-action views on a portrait screen. OnCreate inflates the layout, resolves the views and
 * writes fixed section headings. It then subscribes to the view model's property changes before
 * starting SetUp, so every value the view model publishes is routed through
 * ViewModel_PropertyChanged. Each detail row is shown only while both its header and its value are
 * non-blank. The breakdown heading appears once any breakdown row becomes visible. Fund lists
 * become tappable items that send their position to a view model command. The subscription is
 * removed in OnDestroy.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels.Products.Detail.Pension;
using SolsaVia.Droid.Controls;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace SolsaVia.Droid.Views.Products.Detail.Pension
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Secondary")]
    public class PensionProductDetailView : BaseView<PensionProductDetailViewModel>
    {
        /// <summary>
        /// The fields are assigned once in InitializeReferences after SetContentView. The handler
        /// and the helper methods use them without null checks, so that method must run before
        /// anything else touches them.
        /// </summary>
        UnderlinedTitle _policyDetailsTitle;
        TitleDetailHorizontal _policyNumberTitleDetail;
        TitleDetailHorizontal _fundValueTitleDetail;
        TitleDetailHorizontal _personalPaymentTitleDetail;
        TitleDetailHorizontal _employerPaymentTitleDetail;
        TitleDetailHorizontal _thirdPartyPaymentTitleDetail;
        TitleDetailHorizontal _salaryExchangePaymentTitleDetail;
        TitleDetailHorizontal _transferValueTitleDetail;
        TitleDetailHorizontal _governmentTaxReliefDetail;
        TitleDetailHorizontal _contributionIndexationPersonalDetail;
        TitleDetailHorizontal _contributionIndexationEmployerDetail;
        /// <summary>
        /// This is the heading over the breakdown rows. SetBreakdownTitleDetailText is the only
        /// code here that changes its visibility, and that method only ever sets it to Visible.
        /// </summary>
        UnderlinedTitle _transferValueTitle;
        TitleDetailHorizontal _finalBonusTitleDetail;
        TitleDetailHorizontal _carryForwardTitleDetail;
        TitleDetailHorizontal _loyaltyBonusTitleDetail;
        TitleDetailHorizontal _mvrTitleDetail;
        TitleDetailHorizontal _earlyExitTitleDetail;
        TitleDetailHorizontal _depreciationTitleDetail;
        TitleDetailHorizontal _advisorChargeTitleDetail;
        TextView _pensionValuesDisclaimer;
        /// <summary>
        /// Each fund group has three views: a heading, a section layout that SetFunds reveals, and
        /// an inner layout that receives one item per fund.
        /// </summary>
        UnderlinedTitle _nonProtectedRightsFundsTitle;
        LinearLayout _nonProtectedRightsFundsLayout;
        LinearLayout _nonProtectedRightsFundsItemsLayout;
        UnderlinedTitle _formerProtectedRightsFundsTitle;
        LinearLayout _formerProtectedRightsFundsLayout;
        LinearLayout _formerProtectedRightsFundsItemsLayout;
        LinearLayout _productCallToActionsContainer;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // The layout must be set before any FindViewById call, or the lookups below cannot
            // find the views.
            SetContentView(Resource.Layout.view_pension_product_detail);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                // Unlike the fund screen, the title is a fixed string rather than a view model
                // value.
                SupportActionBar.Title = ViewTitleStrings.PensionProductDetailsTitle;
            }

            // References come first, then headings, then the subscription. SetUp must follow the
            // subscription because values published before it would never reach the rows.
            InitializeReferences();
            InitializeStaticData();
            ViewModel.PropertyChanged += ViewModel_PropertyChanged;
            // The returned task is not awaited, so OnCreate returns while setup may still be
            // running. Rows then fill in as each property change arrives.
            ViewModel.SetUp().ConfigureAwait(false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Removing the handler drops the view model's reference to this activity and stops
            // updates aimed at views that have been destroyed.
            ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
        }

        void InitializeStaticData()
        {
            _policyDetailsTitle.SetText(ProductDetailStrings.PolicyDetails);
            _transferValueTitle.SetText(ProductDetailStrings.TransferValueBreakdown);
            _pensionValuesDisclaimer.Text = ProductDetailStrings.ValuesDisclaimer;
            _nonProtectedRightsFundsTitle.SetText(ProductDetailStrings.NonProtectedRightsFunds);
            _formerProtectedRightsFundsTitle.SetText(ProductDetailStrings.FormerProtectedRightsFunds);
            // The disclaimer gets both its text and an italic font here. It is the only view
            // styled in this method.
            _pensionValuesDisclaimer.SetFont(FontStyle.Italics);
        }

        void InitializeReferences()
        {
            _policyDetailsTitle = FindViewById<UnderlinedTitle>(Resource.Id.ut_policy_details);
            _policyNumberTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_policy_number);
            _fundValueTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_fund_value);
            _personalPaymentTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_personal_payment);
            _employerPaymentTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_employer_payment);
            _thirdPartyPaymentTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_third_party_payment);
            _salaryExchangePaymentTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_salary_exchange_payment);
            _transferValueTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_transfer_value);
            _governmentTaxReliefDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_government_tax_relief_payment);
            _contributionIndexationPersonalDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_contribution_indexation_personal);
            _contributionIndexationEmployerDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_contribution_indexation_employer);
            _transferValueTitle = FindViewById<UnderlinedTitle>(Resource.Id.ut_transfer_value_title);
            _finalBonusTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_final_bonus);
            _carryForwardTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_carry_forward);
            _loyaltyBonusTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_loyalty_bonus);
            _mvrTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_mvr);
            _earlyExitTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_early_exit);
            _depreciationTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_depreciation);
            _advisorChargeTitleDetail = FindViewById<TitleDetailHorizontal>(Resource.Id.tdh_advisor_charge);
            _pensionValuesDisclaimer = FindViewById<TextView>(Resource.Id.tv_values_disclaimer);
            _nonProtectedRightsFundsTitle = FindViewById<UnderlinedTitle>(Resource.Id.ut_non_protected_rights_funds_title);
            _nonProtectedRightsFundsLayout = FindViewById<LinearLayout>(Resource.Id.ll_non_protected_rights_funds_section);
            _nonProtectedRightsFundsItemsLayout = FindViewById<LinearLayout>(Resource.Id.ll_non_protected_rights_funds_items);
            _formerProtectedRightsFundsTitle = FindViewById<UnderlinedTitle>(Resource.Id.ut_former_protected_rights_funds_title);
            _formerProtectedRightsFundsLayout = FindViewById<LinearLayout>(Resource.Id.ll_former_protected_rights_funds_section);
            _formerProtectedRightsFundsItemsLayout = FindViewById<LinearLayout>(Resource.Id.ll_former_protected_rights_funds_items);
            _productCallToActionsContainer = FindViewById<LinearLayout>(Resource.Id.product_call_to_actions_container);
        }

        /// <summary>
        /// Each property maps to one row or section. Detail rows pass ViewModel.PolicyNumber as it
        /// stands at that moment. A row updated before PolicyNumber arrives keeps the earlier
        /// value, because a later PolicyNumber change refreshes only its own row.
        /// </summary>
        void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(PensionProductDetailViewModel.PolicyNumber):
                    // The policy number serves as both the detail text and the identifier value
                    // for its own row.
                    SetTitleDetailText(_policyNumberTitleDetail, ProductDetailStrings.PolicyNumber, ViewModel.PolicyNumber, ViewModel.PolicyNumber);
                    break;
                // Both properties feed the same row, so whichever changes last writes the current
                // title and value together. If the title is blank at first, the row stays hidden
                // until it arrives.
                case nameof(PensionProductDetailViewModel.FundValueTitle):
                case nameof(PensionProductDetailViewModel.FundValue):
                    SetTitleDetailText(_fundValueTitleDetail, ViewModel.FundValueTitle, ViewModel.FundValue, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.YourPayment):
                    SetTitleDetailText(_personalPaymentTitleDetail, ProductDetailStrings.PaymentGross, ViewModel.YourPayment, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.EmployersPayment):
                    SetTitleDetailText(_employerPaymentTitleDetail, ProductDetailStrings.EmployersPaymentGross, ViewModel.EmployersPayment, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.ThirdPartyPayment):
                    SetTitleDetailText(_thirdPartyPaymentTitleDetail, ProductDetailStrings.ThirdPartyPaymentGross, ViewModel.ThirdPartyPayment, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.SalaryExchangePayment):
                    SetTitleDetailText(_salaryExchangePaymentTitleDetail, ProductDetailStrings.SalaryExchangePaymentGross, ViewModel.SalaryExchangePayment, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.TransferValue):
                    SetTitleDetailText(_transferValueTitleDetail, ProductDetailStrings.TransferValue, ViewModel.TransferValue, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.GovernmentTaxRelief):
                    SetTitleDetailText(_governmentTaxReliefDetail, ProductDetailStrings.GovernmentTaxRelief, ViewModel.GovernmentTaxRelief, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.ContributionIndexationPersonal):
                    SetTitleDetailText(_contributionIndexationPersonalDetail, ProductDetailStrings.ContributionIndexationPersonal, ViewModel.ContributionIndexationPersonal, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.ContributionIndexationEmployer):
                    SetTitleDetailText(_contributionIndexationEmployerDetail, ProductDetailStrings.ContributionIndexationEmployer, ViewModel.ContributionIndexationEmployer, ViewModel.PolicyNumber);
                    break;
                // The breakdown rows from here to AdvisorCharge use the breakdown variant, which
                // can also reveal the breakdown heading.
                case nameof(PensionProductDetailViewModel.FinalBonus):
                    SetBreakdownTitleDetailText(_finalBonusTitleDetail, ProductDetailStrings.FinalBonus, ViewModel.FinalBonus, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.CarryForwardAllowance):
                    SetBreakdownTitleDetailText(_carryForwardTitleDetail, ProductDetailStrings.CarryForwardAllowance, ViewModel.CarryForwardAllowance, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.LoyaltyBonus):
                    SetBreakdownTitleDetailText(_loyaltyBonusTitleDetail, ProductDetailStrings.LoyaltyBonus, ViewModel.LoyaltyBonus, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.MarketValueReduction):
                    SetBreakdownTitleDetailText(_mvrTitleDetail, ProductDetailStrings.MarketValueReduction, ViewModel.MarketValueReduction, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.EarlyExitCharge):
                    SetBreakdownTitleDetailText(_earlyExitTitleDetail, ProductDetailStrings.EarlyExitCharge, ViewModel.EarlyExitCharge, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.MarketDepreciationDiscount):
                    SetBreakdownTitleDetailText(_depreciationTitleDetail, ProductDetailStrings.MarketDepreciationDiscount, ViewModel.MarketDepreciationDiscount, ViewModel.PolicyNumber);
                    break;
                case nameof(PensionProductDetailViewModel.AdvisorCharge):
                    SetBreakdownTitleDetailText(_advisorChargeTitleDetail, ProductDetailStrings.AdvisorCharge, ViewModel.AdvisorCharge, ViewModel.PolicyNumber);
                    break;
                // The two fund groups differ only in their views and the command that receives
                // taps.
                case nameof(PensionProductDetailViewModel.NonProtectedRightsFunds):
                    SetFunds(_nonProtectedRightsFundsLayout, _nonProtectedRightsFundsItemsLayout, ViewModel.NonProtectedRightsFunds, ViewModel.NprFundTappedCommand);
                    break;
                case nameof(PensionProductDetailViewModel.FormerProtectedRightsFunds):
                    SetFunds(_formerProtectedRightsFundsLayout, _formerProtectedRightsFundsItemsLayout, ViewModel.FormerProtectedRightsFunds, ViewModel.FprFundTappedCommand);
                    break;
                // Either property rebuilds the actions. This way the phone number in use is the
                // current one whichever of the two arrives last.
                case nameof(PensionProductDetailViewModel.ProductCallToActions):
                case nameof(PensionProductDetailViewModel.SupportPhoneNumber):
                    SetupCallToActions();
                    break;
            }
        }

        /// <summary>
        /// This method writes the header and detail, then decides visibility from them. It also
        /// passes the policy number and detail to the row's accessibility identifier.
        /// </summary>
        void SetTitleDetailText(TitleDetailHorizontal view, string header, string detail, string policyNumber)
        {
            view.SetText(header, detail);
            // A row is hidden if either part is blank. For example, a header of "Transfer value"
            // with a detail of "" gives Gone, and the same header with "1,200.00" gives Visible.
            view.Visibility = header.IsNullOrWhitespace() || detail.IsNullOrWhitespace() ? ViewStates.Gone : ViewStates.Visible;
            // The identifier is set even when the row is hidden, so it always reflects the latest
            // detail.
            view.SetAccessibilityIdentifierText(policyNumber, detail);
        }

        /// <summary>
        /// This method sets the row like any other detail row. It then shows the breakdown heading
        /// when this row turned out visible.
        /// </summary>
        void SetBreakdownTitleDetailText(TitleDetailHorizontal view, string header, string detail, string policyNumber)
        {
            SetTitleDetailText(view, header, detail, policyNumber);

            // The heading is never hidden here. For example, if FinalBonus arrives as "50.00" and
            // later as blank, its row hides but the heading stays visible.
            if (view.Visibility == ViewStates.Visible)
            {
                _transferValueTitle.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// An empty list leaves the section's visibility untouched. Items are appended to
        /// itemsLayout, and nothing here removes earlier ones, so a second notification for the
        /// same list adds a second set.
        /// </summary>
        void SetFunds(LinearLayout sectionLayout, LinearLayout itemsLayout, IList<string> funds, ICommand command)
        {
            if (funds.Any())
            {
                sectionLayout.Visibility = ViewStates.Visible;
                // One LayoutParams instance is shared by every item: full width, height fitted to
                // content.
                var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

                for (int index = 0; index < funds.Count; ++index)
                {
                    var itemLayout = new ClickableListItem(this);
                    // The item is attached to the container before its text is set.
                    itemsLayout.AddView(itemLayout, layoutParams);
                    itemLayout.SetText(funds[index]);
                    // The loop variable is copied so each click action keeps its own position.
                    // With three funds, tapping the second item runs the command with 1. If the
                    // action captured the loop variable itself, every tap would see its final
                    // value, 3.
                    int itemIndex = index;
                    // This registers, through the base view's Binder, a binding that runs the
                    // action whenever the item raises its Click event.
                    Binder.BindEventToAction(new Bellalin.Mobile.ViewModels.Binding.EventToActionBindingDescription
                    {
                        SourceObject = itemLayout,
                        EventName = nameof(itemLayout.Click),
                        Action = () => command.Execute(itemIndex)
                    });
                }
            }
        }

        void SetupCallToActions()
        {
            // The shared creator receives this activity, an inflater for it, the container, the
            // current actions and the support phone number, and builds the action views from them.
            ProductDetailCallToActionViewCreator.PopulateActionViews(this, LayoutInflater.From(this), _productCallToActionsContainer, ViewModel.ProductCallToActions, ViewModel.SupportPhoneNumber);
        }
    }
}
