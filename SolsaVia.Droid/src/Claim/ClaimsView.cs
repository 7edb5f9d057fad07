/*
 * Sets up the claims screens' shared chrome and buttons. SetUpScreen inflates a layout and
 * installs its toolbar as the support action bar, with an Up arrow and a title. SetUpClaimsCall
 * and SetUpMotorClaims each call it first and then fill in their own layout's views. Call-layout
 * buttons get a click handler that asks a Func for the command on every tap. Motor-layout buttons
 * are instead bound through BindingBuilder to commands named by expressions. The shown subclasses
 * call one of the two set-up methods from OnCreate, after base.OnCreate.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using SolsaVia.Core.StringResources;
using SolsaVia.Core.ViewModels;

namespace SolsaVia.Droid.Views.Claim
{
    /// <summary>
    /// Base of the screens that tell how to claim, under a toolbar with the title and an Up button:
    /// the call layout (claims lines, each button running its call command) or the motor one.
    /// </summary>
    public abstract class ClaimsView<TViewModel> : BaseSolsaViaView<TViewModel> where TViewModel : BaseSolsaViaViewModel
    {
        protected void SetUpScreen(int layoutId, int toolbarId, string title)
        {
            // This must come first, because until the layout is set FindViewById finds none of its
            // views and returns null.
            SetContentView(layoutId);
            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(toolbarId));
            // SupportActionBar is non-null only after the SetSupportActionBar call above.
            SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            SupportActionBar.Title = title;
        }

        protected void SetUpClaimsCall(string title, string description, string callButtonText, Func<IAsyncCommand> callCommand)
        {
            SetUpScreen(Resource.Layout.view_claims_call, Resource.Id.toolbar, title);
            FindViewById<TextView>(Resource.Id.claims_call_header).Text = SupportStrings.Claims;
            FindViewById<TextView>(Resource.Id.claims_call_description).Text = description;
            SetUpCallButton(Resource.Id.claims_call_button, callButtonText, callCommand);
        }

        protected void SetUpMotorClaims(string title, Expression<Func<TViewModel, ICommand>> callCommand, Expression<Func<TViewModel, ICommand>> glassOnlyClaimsCommand)
        {
            SetUpScreen(Resource.Layout.view_motor_claims, Resource.Id.app_bar, title);
            BindCommand(Resource.Id.button_call, callCommand);
            BindCommand(Resource.Id.button_glass_claim, glassOnlyClaimsCommand);
        }

        protected void BindCommand(int buttonId, Expression<Func<TViewModel, ICommand>> command) =>
            BindingBuilder.Using<Button, TViewModel>().Bind(FindViewById<Button>(buttonId)).To(command).Apply();

        protected Button SetUpCallButton(int buttonId, string text, Func<IAsyncCommand> command)
        {
            var button = FindViewById<Button>(buttonId);
            button.Text = text;
            // command() runs at each click, so the command is read from ViewModel when the button
            // is tapped, not when it is set up.
            button.Click += (sender, e) => command().ExecuteAsync();
            return button;
        }
    }
}
