using System;
using Android.Content;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Email.Droid
{
    /// <summary>Opens the e-mail app with a new message (ACTION_SENDTO, mailto: address with the recipients).</summary>
    public class DroidEmailComposer : IEmailComposer
    {
        /// <summary>Whether some installed app takes mailto: addresses.</summary>
        public bool CanSendEmail
        {
            get
            {
                var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:"));
                return intent.ResolveActivity(AndroidApp.Context.PackageManager) != null;
            }
        }

        public void ComposeEmail(Email email)
        {
            if (email == null) throw new ArgumentNullException(nameof(email));
            var intent = new Intent(Intent.ActionSendto, Android.Net.Uri.Parse("mailto:" + string.Join(",", email.Recipients)));
            intent.PutExtra(Intent.ExtraEmail, new System.Collections.Generic.List<string>(email.Recipients).ToArray());
            AndroidApp.StartActivity(intent);
        }
    }
}
