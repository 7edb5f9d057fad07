/*
 * Shows the animated splash layout, binds its animation element to the view model's animation
 * data, and plays the animation each time the activity starts. When the animation finishes, it
 * unhooks the handler and asks the view model to navigate onward. OnStart relies on OnCreate
 * having found and wired the element.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Views.Droid;
using Bellalin.Mobile.Views.Droid.Extensions;
using MvvmCross.Platforms.Android.Views;
using SolsaVia.Core.ViewModels;

namespace SolsaVia.Droid.Views
{
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Splash")]
    public class AnimatedSplashscreenView : BaseSolsaViaView<AnimatedSplashscreenViewModel>
    {
        #region Declarations.

        private ElementAnimation _elementAnimation;

        #endregion

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.content_splash_animated);

            _elementAnimation = FindViewById<ElementAnimation>(Resource.Id.animationElement);
            _elementAnimation.Setup(ViewModel.ElementAnimationViewModel);
            _elementAnimation.AnimationFinished += ElementAnimationOnAnimationFinished;
        }

        protected override void OnStart()
        {
            base.OnStart();
            
            _elementAnimation.Start();
        }
        
        #region Private Members.
        
        private void ElementAnimationOnAnimationFinished(object sender, EventArgs e)
        {
            // Unsubscribing first means a later finish signal cannot start a second navigation.
            _elementAnimation.AnimationFinished -= ElementAnimationOnAnimationFinished;
            
            // The returned task is not awaited, so the handler returns while navigation proceeds.
            ViewModel.NavigateToNextViewModel().ConfigureAwait(false);
        }
        
        #endregion
    }
}
