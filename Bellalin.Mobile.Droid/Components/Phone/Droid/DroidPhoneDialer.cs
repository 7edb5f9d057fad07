/*
 * Rejects blank input, strips all whitespace and hands a tel: address to the dialler as a new
 * task.
 */
using System;
using System.Linq;
using Android.Content;
using Bellalin.Mobile.Components.Droid;

namespace Bellalin.Mobile.Components.Phone.Droid
{
    /// <summary>Opens the dialler (ACTION_DIAL, tel: address) with the number, spaces removed.</summary>
    public class DroidPhoneDialer : IPhoneDialer
    {
        public void DialNumber(string phoneNumber)
        {
            // Whitespace-only input is rejected here because stripping it would leave an empty
            // tel: address.
            if (string.IsNullOrWhiteSpace(phoneNumber))
                throw new ArgumentException("No number to dial", nameof(phoneNumber));
            // For example, "01 23 45" becomes "012345", and tabs or line breaks go too.
            var number = new string(phoneNumber.Where(c => !char.IsWhiteSpace(c)).ToArray());
            AndroidApp.StartActivity(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + number)));
        }
    }
}
