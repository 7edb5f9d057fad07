using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.ViewModels.Help;

namespace Bellalin.Mobile.Views.Droid.Mvx.Help
{
    /// <summary>
    /// The platform part of the policy help screens: shows the IHelpPolicyChildViewModel's support
    /// details (ElementChildView). The screen hands the child view model over once it is set up.
    /// </summary>
    public class HelpPolicyChildView : ElementChildView<IHelpPolicyChildViewModel>
    {
        public HelpPolicyChildView(Context context) : base(context)
        {
        }

        public HelpPolicyChildView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public HelpPolicyChildView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>Shows the child view model's content (call on the main thread).</summary>
        public void SetupViewModelBasedElements(IHelpPolicyChildViewModel childViewModel) => SetUp(childViewModel);
    }
}
