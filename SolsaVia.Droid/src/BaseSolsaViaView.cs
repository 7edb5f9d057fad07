/*
 * Base activity for this app's screens that adds toolbar title and progress helpers on top of
 * BaseView and lets the view model veto back navigation. The toolbar helpers all look up the same
 * toolbarLayout container on each call, so a screen without that layout gets no title and no
 * progress. SetupToolbar must run before SetToolbarTitle, because only it caches the title text
 * view. Progress takes a fraction and shows it as a whole percentage.
 */
using System;
using System.Runtime.CompilerServices;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;
using Bellalin.Mobile.Views.Droid.Mvx;
using SolsaVia.Core.ViewModels;

namespace SolsaVia.Droid.Views
{
    public class BaseSolsaViaView<TViewModel> : BaseView<TViewModel> where TViewModel : BaseSolsaViaViewModel
    {
        private TextView _toolbarTitleTextView = null;

        /// <summary>
        /// The system back action only runs when the view model's BackPressed returns true, so a
        /// view model can handle back itself by returning false.
        /// </summary>
        public override void OnBackPressed()
        {
            var doBackPressed = ViewModel.BackPressed();
            if (doBackPressed)
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// When the layout has no toolbarLayout, nothing is cached, and a later SetToolbarTitle
        /// call would dereference a null field.
        /// </summary>
        protected void SetupToolbar(string title)
        {
            var toolbar = GetToolbar();
            if (toolbar != null)
            {
                _toolbarTitleTextView = toolbar.FindViewById<TextView>(Resource.Id.toolbar_title);
                _toolbarTitleTextView.SetFont(FontStyle.ContrastTabTitle);
                SetToolbarTitle(title);
            }
        }

        /// <summary>
        /// Write-only: each set finds the bar again, clamps the value to 0–100 and shows the bar.
        /// Nothing here hides it again.
        /// </summary>
        protected float Progress
        {
            set
            {
                var toolbar = GetToolbar();
                if (toolbar != null)
                {
                    var progressBar = toolbar.FindViewById<ProgressBar>(Resource.Id.toolbar_progress);
                    progressBar.Progress = GetProgressAsInt(value);
                    progressBar.Visibility = ViewStates.Visible;
                }
            }
        }


        /// <summary>
        /// Precondition: SetupToolbar has already found the toolbar and cached the title view.
        /// </summary>
        protected void SetToolbarTitle(string title)
        {
            _toolbarTitleTextView.Text = title;
        }

        private RelativeLayout GetToolbar()
        {
            return FindViewById<RelativeLayout>(Resource.Id.toolbarLayout);
        }

        /// <summary>
        /// Scales a fraction to a percent, rounding halves up, then clamps it. For example, 0.375
        /// becomes 37.5 and then 38, -0.2 becomes 0, and 1.3 becomes 130 and then 100.
        /// </summary>
        private int GetProgressAsInt(float progress)
        {
            int progressValue = (int)Math.Round(progress * 100, MidpointRounding.AwayFromZero);
            progressValue = Math.Max(0, progressValue);
            progressValue = Math.Min(100, progressValue);

            return progressValue;
        }
    }
}
