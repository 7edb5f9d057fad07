/*
 * Shows one communication center message on its own screen: icon, header, body and up to two
 * call-to-action buttons. OnCreate inflates the layout and looks up the views. It then binds the
 * view model's DisplayData to this activity's DisplayData property and starts the view model's
 * SetUp without awaiting it. Every assignment to DisplayData redraws through UpdateDisplayData.
 * Each button click runs the command captured from the matching call-to-action entry when it was
 * last drawn.
 */
using System;
using System.Linq.Expressions;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Application.Support.Extensions;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Droid.Mvx.Attributes;
using Bellalin.Mobile.ViewModels.Binding;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;
using Google.Android.Material.Button;
using SolsaVia.Core.ViewModels.CommunicationCenter;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace SolsaVia.Droid.Views.CommunicationCenter
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary")]
    public class CommunicationCenterMessageDetailView : BaseSolsaViaView<CommunicationCenterMessageDetailViewModel>
    {
        private CommunicationCenterMessageDisplayData _displayData;
        /// <summary>
        /// Kept in fields so the click handlers, which stay attached to the buttons, always run the
        /// command from the most recent data.
        /// </summary>
        private IAsyncCommand _primaryMessageCallToActionCommand;
        private IAsyncCommand _secondaryMessageCallToActionCommand;

        private ImageView _imageCommunicationCenterIcon;
        private TextView _labelCommunicationCenterHeader;
        private TextView _labelCommunicationCenterBody;
        private MaterialButton _buttonMessageCallToActionPrimary;
        private MaterialButton _buttonMessageCallToActionSecondary;

        public CommunicationCenterMessageDisplayData DisplayData
        {
            get => _displayData;
            // The setter itself refreshes the views, so assigning the same instance again still
            // redraws.
            set
            {
                _displayData = value;
                UpdateDisplayData();
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.communication_center_detail_view);

            var toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);

            _imageCommunicationCenterIcon = FindViewById<ImageView>(Resource.Id.imageCommunicationCenterIcon);
            _labelCommunicationCenterHeader = FindViewById<TextView>(Resource.Id.labelCommunicationCenterHeader);
            _labelCommunicationCenterBody = FindViewById<TextView>(Resource.Id.labelCommunicationCenterBody);
            _buttonMessageCallToActionPrimary = FindViewById<MaterialButton>(Resource.Id.buttonMessageCallToActionPrimary);
            _buttonMessageCallToActionSecondary = FindViewById<MaterialButton>(Resource.Id.buttonMessageCallToActionSecondary);

            // The view lookups above must come before this binding, because any value the binding
            // writes into DisplayData is drawn straight into those fields.
            Binder.BindPropertyToProperty(
                new PropertyToPropertyBindingDescription<CommunicationCenterMessageDetailViewModel, CommunicationCenterMessageDetailView, CommunicationCenterMessageDisplayData>
                {
                    SourceObject = ViewModel,
                    SourcePropertyExpression = vm => vm.DisplayData,
                    DestinationObject = this,
                    DestinationPropertyExpression = v => v.DisplayData
                });

            // The task is not awaited, so OnCreate returns before SetUp completes.
            ViewModel.SetUp().ConfigureAwait(false);
        }

        private void UpdateDisplayData()
        {
            // A null value leaves whatever was shown before unchanged.
            if (DisplayData != null)
            {
                // Without a non-blank URL the icon is removed from the layout with Gone rather
                // than left as empty space.
                if (DisplayData.IconUrl.IsNotNullOrWhitespace())
                {
                    _imageCommunicationCenterIcon.LoadImage(DisplayData.IconUrl);
                    _imageCommunicationCenterIcon.Visibility = ViewStates.Visible;
                }
                else
                {
                    _imageCommunicationCenterIcon.Visibility = ViewStates.Gone;
                }

                _labelCommunicationCenterHeader.Text = DisplayData.Header;
                _labelCommunicationCenterBody.Text = DisplayData.Body;

                // The count picks the buttons: 1 shows only the primary, 2 shows both, and any
                // other count, such as 0 or 3, hides both.
                switch (DisplayData.CallToActions.Count)
                {
                    case 1:
                        SetupPrimaryCta();

                        _buttonMessageCallToActionPrimary.Visibility = ViewStates.Visible;
                        _buttonMessageCallToActionSecondary.Visibility = ViewStates.Gone;
                        break;
                    case 2:
                        SetupPrimaryCta();
                        SetupSecondaryCta();

                        _buttonMessageCallToActionPrimary.Visibility = ViewStates.Visible;
                        _buttonMessageCallToActionSecondary.Visibility = ViewStates.Visible;
                        break;
                    default:
                        _buttonMessageCallToActionPrimary.Visibility = ViewStates.Gone;
                        _buttonMessageCallToActionSecondary.Visibility = ViewStates.Gone;
                        break;
                }
            }
        }

        private void SetupPrimaryCta()
        {
            // Each CallToActions entry pairs the button text in Item1 with its command in Item2.
            _primaryMessageCallToActionCommand = DisplayData.CallToActions[0].Item2;

            _buttonMessageCallToActionPrimary.Text = DisplayData.CallToActions[0].Item1;
            // Removing before adding keeps exactly one handler on the button when DisplayData is
            // assigned several times; otherwise each redraw would add another handler and one
            // click would run the command repeatedly.
            _buttonMessageCallToActionPrimary.Click -= PerformPrimaryMessageCallToAction;
            _buttonMessageCallToActionPrimary.Click += PerformPrimaryMessageCallToAction;
        }

        private void SetupSecondaryCta()
        {
            _secondaryMessageCallToActionCommand = DisplayData.CallToActions[1].Item2;

            _buttonMessageCallToActionSecondary.Text = DisplayData.CallToActions[1].Item1;
            _buttonMessageCallToActionSecondary.Click -= PerformSecondaryMessageCallToAction;
            _buttonMessageCallToActionSecondary.Click += PerformSecondaryMessageCallToAction;
        }

        private void PerformPrimaryMessageCallToAction(object sender, EventArgs eventArgs)
        {
            // The click handler returns at once without awaiting; the null check covers a click
            // before any primary call to action was set up.
            _primaryMessageCallToActionCommand?.ExecuteAsync(null).ConfigureAwait(false);
        }

        private void PerformSecondaryMessageCallToAction(object sender, EventArgs eventArgs)
        {
            _secondaryMessageCallToActionCommand?.ExecuteAsync(null).ConfigureAwait(false);
        }
    }
}
