/*
 * Portrait activity that shows account help: a title and description, weekday, Saturday and Sunday
 * availability labels, contact info, a contact button and a close button. The AccountHelpView base
 * gets its layout from LayoutId. AssignControls fills the controls model that SetBinding later
 * reads back through Controls. Each binding ties one control to one view-model property and is
 * applied as soon as it is built.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Views.Droid.Mvx.Help;
using SolsaVia.Core.ViewModels.Support;

namespace SolsaVia.Droid.Views.Support
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light", WindowSoftInputMode = SoftInput.StateAlwaysHidden)]
    public class AppAccountHelpView : AccountHelpView<AppAccountHelpViewModel>
    {
        /// <summary>
        /// Layout resource id handed to the AccountHelpView base for this activity.
        /// </summary>
        protected override int LayoutId => Resource.Layout.AppAccountHelpView;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // SetBinding reads the Controls slots, so it runs after base.OnCreate rather than
            // before it.
            SetBinding();
        }

        /// <summary>
        /// Maps each layout view to its slot in the controls model by resource id. FindViewById
        /// returns null for an id that is not in the layout, so that slot would hold null and any
        /// binding made on it would have no view. ImageButtonClose is assigned here but gets no
        /// binding in SetBinding.
        /// </summary>
        protected override void AssignControls(AccountHelpViewControls controlsModel)
        {
            controlsModel.LabelTitle = FindViewById<TextView>(Resource.Id.LabelTitle);
            controlsModel.LabelDescription = FindViewById<TextView>(Resource.Id.LabelDescription);
            controlsModel.ButtonContact = FindViewById<Button>(Resource.Id.ButtonContact);
            controlsModel.LabelWeekDays = FindViewById<TextView>(Resource.Id.LabelWeekDays);
            controlsModel.LabelWeekDaysAvailability = FindViewById<TextView>(Resource.Id.LabelWeekDaysAvailability);
            controlsModel.LabelWeekendSaturday = FindViewById<TextView>(Resource.Id.LabelWeekendSaturday);
            controlsModel.LabelWeekendSaturdayAvailability = FindViewById<TextView>(Resource.Id.LabelWeekendSaturdayAvailability);
            controlsModel.LabelWeekendSunday = FindViewById<TextView>(Resource.Id.LabelWeekendSunday);
            controlsModel.LabelWeekendSundayAvailability = FindViewById<TextView>(Resource.Id.LabelWeekendSundayAvailability);
            controlsModel.LabelContactInfo = FindViewById<TextView>(Resource.Id.LabelContactInfo);
            controlsModel.ImageButtonClose = FindViewById<ImageButton>(Resource.Id.ImageButtonClose);
        }

        /// <summary>
        /// Each block names the control type and the view-model type, binds one control from
        /// Controls to one property, and applies the binding.
        /// </summary>
        private void SetBinding()
        {
            //Header Panel
            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelTitle)
                .To(vm => vm.Title)
                .Apply();

            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelDescription)
                .To(vm => vm.Description)
                .Apply();

            //Availability panel
            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelWeekDays)
                .To(vm => vm.WeekDayLabel)
                .Apply();

            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelWeekDaysAvailability)
                .To(vm => vm.WeekDayValue)
                .Apply();

            // Saturday and Sunday each get a label binding and a value binding, in the same
            // pattern as the weekday pair above.
            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelWeekendSaturday)
                .To(vm => vm.WeekendSaturdayLabel)
                .Apply();

            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelWeekendSaturdayAvailability)
                .To(vm => vm.WeekendSaturdayValue)
                .Apply();

            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelWeekendSunday)
                .To(vm => vm.WeekendSundayLabel)
                .Apply();

            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelWeekendSundayAvailability)
                .To(vm => vm.WeekendSundayValue)
                .Apply();

            BindingBuilder.Using<TextView, AppAccountHelpViewModel>()
                .Bind(Controls.LabelContactInfo)
                .To(vm => vm.ContactInfo)
                .Apply();

            //Footer
            BindingBuilder.Using<Button, AppAccountHelpViewModel>()
                .Bind(Controls.ButtonContact)
                .To(vm => vm.ContactNumber)
                .Apply();

            // The contact button is bound twice. The block above binds it to ContactNumber, and
            // this block binds it to CallCommand.
            BindingBuilder.Using<Button, AppAccountHelpViewModel>()
                .Bind(Controls.ButtonContact)
                .To(vm => vm.CallCommand)
                .Apply();
        }
    }
}
