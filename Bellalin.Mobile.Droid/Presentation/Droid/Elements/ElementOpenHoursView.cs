/*
 * Turns the view model's OpenHours pairs into text lines, rebuilt from scratch on each refresh.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// Opening hours: one line per entry, its days then its times.
    /// </summary>
    public class ElementOpenHoursView : ElementView<ElementOpenHoursViewModel>
    {
        public ElementOpenHoursView(Context context) : base(context)
        {
        }

        public ElementOpenHoursView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementOpenHoursView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void BuildChildren()
        {
        }

        protected override void Refresh()
        {
            // Clearing first stops repeated refreshes from duplicating lines; a null list leaves
            // the view empty.
            RemoveAllViews();
            foreach (var openHours in ViewModel.OpenHours ?? new List<KeyValuePair<string, string>>())
            {
                // For example, key "Mon-Fri" and value "9:00-17:00" show as "Mon-Fri: 9:00-17:00".
                AddTextView().Text = openHours.Key + ": " + openHours.Value;
            }
        }
    }
}
