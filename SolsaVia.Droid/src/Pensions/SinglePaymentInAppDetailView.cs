/*
 * Drives the single payment detail form, which has pickers, optional text inputs, informational
 * copy and actions. OnCreate inflates the layout and caches every element view in a field, then
 * subscribes to the view model's PropertyChanged. OnCreate itself fills no element. Each
 * notification is matched by property name in ViewModel_OnPropertyChanged, which sets up the
 * matching cached view from ViewModel.Operation. Optional elements go through TrySetUpElement,
 * which shows and binds a view when its view model is present and hides it when the view model is
 * null. OnDestroy removes the subscription.
 */
using System.ComponentModel;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.Presentation.Resources.Accessibility;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using SolsaVia.Core.ViewModels.Pensions;
using SolsaVia.Core.ViewModels.PensionViewModels;
using SolsaVia.Droid.Views.Components.Mvx;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace SolsaVia.Droid.Views.Pensions
{
    /// <summary>
    /// AdjustResize shrinks the window when the soft keyboard opens, so the text inputs near the
    /// bottom can still be reached.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar", WindowSoftInputMode = SoftInput.AdjustResize)]
    public class SinglePaymentInAppDetailView : BaseSolsaViaView<SinglePaymentInAppDetailViewModel>
    {
        /// <summary>
        /// The fields are assigned once in OnCreate and then reused by the property handler on each
        /// notification, so the handler needs no repeated view lookups.
        /// </summary>
        private ElementProgressIndicatorView _progressSinglePaymentDetail;
        private ElementImageView _imageSinglePaymentHeader;
        private ElementTextView _labelSinglePaymentTitle;
        private ElementLinksView _labelSinglePaymentDescription;
        private ElementLinksView _labelSinglePaymentCompany;
        private ElementPickerWithTextAndIconView _pickerSinglePaymentEmployment;
        private ElementPickerWithTextAndIconView _pickerSinglePaymentResidential;
        private ElementDividerView _dividerSinglePayment;
        private ElementPickerWithTextAndIconView _pickerSinglePaymentFundSource;
        private ElementTextView _labelSinglePaymentFundSourceOtherHeader;
        private ElementTextInputView _inputSinglePaymentFundSourceOther;
        private ElementTextView _labelSinglePaymentPaymentHeader;
        private ElementLinksView _labelSinglePaymentUnemployment;
        private ElementTextInputView _inputSinglePaymentPayment;
        private ElementTextView _labelSinglePaymentFraudLimit;
        private ElementTextView _labelSinglePaymentOccupationHeader;
        private ElementTextInputView _inputSinglePaymentOccupation;
        private ElementTextView _labelSinglePaymentSalaryHeader;
        private ElementTextInputView _inputSinglePaymentSalary;
        private ElementContextualInfoView _infoSinglePaymentTax;
        private ElementActionView _buttonSinglePaymentNext;
        private ElementActionView _buttonSinglePaymentNeedHelp;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The layout must be set before the FindViewById calls below, because they search this
            // content.
            SetContentView(Resource.Layout.single_payment_in_app_detail);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);

            if (SupportActionBar != null)
            {
                // The up button is enabled here, but it has no case in OnOptionsItemSelected, so
                // its selection goes to the base class.
                SupportActionBar.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar.Title = SinglePaymentInAppCommonStrings.PageTitle;
            }

            // Every field must be assigned before the subscription at the end of OnCreate,
            // otherwise an early notification would reach a null field.
            _progressSinglePaymentDetail = FindViewById<ElementProgressIndicatorView>(Resource.Id.singlePayment_progress);
            _imageSinglePaymentHeader = FindViewById<ElementImageView>(Resource.Id.singlePayment_image);
            _labelSinglePaymentTitle = FindViewById<ElementTextView>(Resource.Id.singlePayment_label_title);
            _labelSinglePaymentDescription = FindViewById<ElementLinksView>(Resource.Id.singlePayment_labelLinks_description);
            _labelSinglePaymentCompany = FindViewById<ElementLinksView>(Resource.Id.singlePayment_labelLinks_company);
            _pickerSinglePaymentEmployment = FindViewById<ElementPickerWithTextAndIconView>(Resource.Id.singlePayment_picker_employment);
            _pickerSinglePaymentResidential = FindViewById<ElementPickerWithTextAndIconView>(Resource.Id.singlePayment_picker_residential);
            _dividerSinglePayment = FindViewById<ElementDividerView>(Resource.Id.singlePayment_divider);
            _pickerSinglePaymentFundSource = FindViewById<ElementPickerWithTextAndIconView>(Resource.Id.singlePayment_picker_fundSource);
            _labelSinglePaymentFundSourceOtherHeader = FindViewById<ElementTextView>(Resource.Id.singlePayment_label_fundSourceOther);
            _inputSinglePaymentFundSourceOther = FindViewById<ElementTextInputView>(Resource.Id.singlePayment_input_fundSourceOther);
            _labelSinglePaymentPaymentHeader = FindViewById<ElementTextView>(Resource.Id.singlePayment_label_payment);
            _labelSinglePaymentUnemployment = FindViewById<ElementLinksView>(Resource.Id.singlePayment_label_unemployment);
            _inputSinglePaymentPayment = FindViewById<ElementTextInputView>(Resource.Id.singlePayment_input_payment);
            _labelSinglePaymentFraudLimit = FindViewById<ElementTextView>(Resource.Id.singlePayment_label_fraudLimit);
            _labelSinglePaymentOccupationHeader = FindViewById<ElementTextView>(Resource.Id.singlePayment_label_occupation);
            _inputSinglePaymentOccupation = FindViewById<ElementTextInputView>(Resource.Id.singlePayment_input_occupation);
            _labelSinglePaymentSalaryHeader = FindViewById<ElementTextView>(Resource.Id.singlePayment_label_salary);
            _inputSinglePaymentSalary = FindViewById<ElementTextInputView>(Resource.Id.singlePayment_input_salary);
            _infoSinglePaymentTax = FindViewById<ElementContextualInfoView>(Resource.Id.singlePayment_info_tax);
            _buttonSinglePaymentNext = FindViewById<ElementActionView>(Resource.Id.singlePayment_action_next);
            _buttonSinglePaymentNeedHelp = FindViewById<ElementActionView>(Resource.Id.singlePayment_actions_needHelp);

            // The subscription is made last, after all views are cached. From here on, each
            // element is filled only when the view model raises a notification for it.
            ViewModel.PropertyChanged += ViewModel_OnPropertyChanged;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Inflates cancel_menu before the base call, which decides whether the menu is shown.
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.action_cancel)
            {
                // Cancel runs ExitCommand and returns true so the base class does not handle the
                // item as well.
                ViewModel.ExitCommand.ExecuteAsync();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            // Unsubscribing keeps the view model from holding this destroyed activity through the
            // handler delegate and from calling into views that are gone. It must stay paired with
            // the subscription in OnCreate.
            ViewModel.PropertyChanged -= ViewModel_OnPropertyChanged;
            base.OnDestroy();
        }

        /// <summary>
        /// Maps a property name to the cached view that shows it. A name with no case, or a null
        /// name, matches nothing and is ignored.
        /// </summary>
        private void ViewModel_OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            var propertyName = e.PropertyName;
            switch (propertyName)
            {
                // The progress indicator is the only element read from ViewModel directly, and all
                // later cases read from ViewModel.Operation.
                case nameof(ViewModel.ProgressIndicatorViewModel):
                    _progressSinglePaymentDetail.SetUp(ViewModel.ProgressIndicatorViewModel);
                    break;
                // nameof yields only the simple member name, so this case matches a notification
                // named HeaderImageViewModel, while the value itself comes from
                // ViewModel.Operation.
                case nameof(ViewModel.HeaderImageViewModel):
                    _imageSinglePaymentHeader.SetUp(ViewModel.Operation.HeaderImageViewModel);
                    break;
                case nameof(ViewModel.TitleTextViewModel):
                    _labelSinglePaymentTitle.SetUp(ViewModel.Operation.TitleTextViewModel);
                    break;
                case nameof(ViewModel.DescriptionLinkViewModel):
                    _labelSinglePaymentDescription.SetUp(ViewModel.Operation.DescriptionLinkViewModel);
                    break;
                case nameof(ViewModel.CompanyPaymentLinkViewModel):
                    _labelSinglePaymentCompany.SetUp(ViewModel.Operation.CompanyPaymentLinkViewModel);
                    break;
                case nameof(ViewModel.EmploymentStatusViewModel):
                    _pickerSinglePaymentEmployment.SetUp(ViewModel.Operation.EmploymentStatusViewModel);
                    break;
                case nameof(ViewModel.ResidentialStatusViewModel):
                    _pickerSinglePaymentResidential.SetUp(ViewModel.Operation.ResidentialStatusViewModel);
                    break;
                case nameof(ViewModel.DividerViewModel):
                    // ElementMargins is nullable. GetValueOrDefault gives default margins when it
                    // has no value, so the divider is still laid out.
                    _dividerSinglePayment.SetMargins(ViewModel.Operation.DividerViewModel.ElementMargins.GetValueOrDefault());
                    // ContextCompat.GetColor resolves the divider colour resource for this context
                    // and returns an ARGB int, which is wrapped in Android.Graphics.Color for
                    // SetDividerColor.
                    _dividerSinglePayment.SetDividerColor(new Android.Graphics.Color(ContextCompat.GetColor(this, Resource.Color.divider)));
                    break;
                case nameof(ViewModel.FundSourceViewModel):
                    _pickerSinglePaymentFundSource.SetUp(ViewModel.Operation.FundSourceViewModel);
                    break;
                case nameof(ViewModel.FundSourceOtherHeaderViewModel):
                    // This element and the other TrySetUpElement cases below are optional. A later
                    // notification that carries null hides the view again, and one that carries a
                    // value shows it and sets it up once more.
                    this.TrySetUpElement(ViewModel.Operation.FundSourceOtherHeaderViewModel, _labelSinglePaymentFundSourceOtherHeader, () =>
                        _labelSinglePaymentFundSourceOtherHeader.SetUp(ViewModel.Operation.FundSourceOtherHeaderViewModel)
                    );

                    break;
                case nameof(ViewModel.FundSourceOtherInputViewModel):
                    this.TrySetUpElement(ViewModel.Operation.FundSourceOtherInputViewModel, _inputSinglePaymentFundSourceOther, () =>
                        _inputSinglePaymentFundSourceOther.SetUp(ViewModel.Operation.FundSourceOtherInputViewModel)
                    );
                    break;
                case nameof(ViewModel.PaymentHeaderViewModel):
                    // The payment header and payment input are set up unconditionally, unlike the
                    // optional copy and inputs around them.
                    _labelSinglePaymentPaymentHeader.SetUp(ViewModel.Operation.PaymentHeaderViewModel);
                    break;
                case nameof(ViewModel.UnemploymentCopyViewModel):
                    // The lambda reads the property again when it runs, so it sets up the view
                    // with the current value, not one captured earlier.
                    this.TrySetUpElement(ViewModel.Operation.UnemploymentCopyViewModel, _labelSinglePaymentUnemployment, () =>
                        _labelSinglePaymentUnemployment.SetUp(ViewModel.Operation.UnemploymentCopyViewModel)
                    );
                    break;
                case nameof(ViewModel.PaymentInputViewModel):
                    _inputSinglePaymentPayment.SetUp(ViewModel.Operation.PaymentInputViewModel);
                    break;
                case nameof(ViewModel.FraudLimitCopyViewModel):
                    this.TrySetUpElement(ViewModel.Operation.FraudLimitCopyViewModel, _labelSinglePaymentFraudLimit, () =>
                        _labelSinglePaymentFraudLimit.SetUp(ViewModel.Operation.FraudLimitCopyViewModel)
                    );
                    break;
                case nameof(ViewModel.OccupationHeaderViewModel):
                    this.TrySetUpElement(ViewModel.Operation.OccupationHeaderViewModel, _labelSinglePaymentOccupationHeader, () =>
                        _labelSinglePaymentOccupationHeader.SetUp(ViewModel.Operation.OccupationHeaderViewModel)
                    );
                    break;
                case nameof(ViewModel.OccupationInputViewModel):
                    this.TrySetUpElement(ViewModel.Operation.OccupationInputViewModel, _inputSinglePaymentOccupation, () =>
                        _inputSinglePaymentOccupation.SetUp(ViewModel.Operation.OccupationInputViewModel)
                    );
                    break;
                case nameof(ViewModel.SalaryHeaderViewModel):
                    this.TrySetUpElement(ViewModel.Operation.SalaryHeaderViewModel, _labelSinglePaymentSalaryHeader, () =>
                        _labelSinglePaymentSalaryHeader.SetUp(ViewModel.Operation.SalaryHeaderViewModel)
                    );
                    break;
                case nameof(ViewModel.SalaryInputViewModel):
                    this.TrySetUpElement(ViewModel.Operation.SalaryInputViewModel, _inputSinglePaymentSalary, () =>
                        _inputSinglePaymentSalary.SetUp(ViewModel.Operation.SalaryInputViewModel)
                    );
                    break;
                case nameof(ViewModel.TaxReliefInfoViewModel):
                    this.TrySetUpElement(ViewModel.Operation.TaxReliefInfoViewModel, _infoSinglePaymentTax, () =>
                        _infoSinglePaymentTax.SetUp(ViewModel.Operation.TaxReliefInfoViewModel)
                    );
                    break;
                case nameof(ViewModel.NextActionViewModel):
                    // The next and need-help actions are always set up directly, with no
                    // visibility check.
                    _buttonSinglePaymentNext.SetUp(ViewModel.Operation.NextActionViewModel);
                    break;
                case nameof(ViewModel.NeedHelpActionViewModel):
                    _buttonSinglePaymentNeedHelp.SetUp(ViewModel.Operation.NeedHelpActionViewModel);
                    break;
            }
        }

        /// <summary>
        /// Visible and Gone are set explicitly in both branches, so a view hidden by one
        /// notification reappears when a later notification brings a view model. For example, a
        /// null FundSourceOtherInputViewModel hides the input, and a later non-null one makes it
        /// visible and then runs SetUp.
        /// </summary>
        public void TrySetUpElement(ElementViewModel elementViewModel, View elementView, System.Action setUpAction)
        {
            if (elementViewModel != null)
            {
                elementView.Visibility = ViewStates.Visible;
                // The setup action runs only after the view is made visible, and never when the
                // view model is null.
                setUpAction.Invoke();
            }
            else
            {
                // Gone takes the view out of the layout entirely, so the elements below it move
                // up.
                elementView.Visibility = ViewStates.Gone;
            }
        }
    }
}
