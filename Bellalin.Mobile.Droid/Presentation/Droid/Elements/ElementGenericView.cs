/*
 * A fallback view for any element view model: it lists the model's string properties by reflection
 * and makes the whole view tappable, running the first command it finds.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Elements;

namespace Bellalin.Mobile.Presentation.Droid.Elements
{
    /// <summary>
    /// Shows an element view model that has no dedicated view: one line per non-empty string
    /// property (in declaration order, e.g. Title, Text, Value) and, when it has a command, runs
    /// it with the DataContext on tap.
    /// </summary>
    public class ElementGenericView : ElementView<ElementViewModel>
    {
        /// <summary>
        /// DataContext is left out of the listed lines.
        /// </summary>
        private static readonly string[] Skipped = { nameof(ElementViewModel.DataContext) };

        public ElementGenericView(Context context) : base(context)
        {
        }

        public ElementGenericView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ElementGenericView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override void BuildChildren()
        {
            // The command is looked up at tap time, so one assigned after the last refresh is
            // still found.
            Click += (sender, e) => Run(FindCommand());
        }

        protected override void Refresh()
        {
            // Lines are cleared first so a repeated refresh doesn't duplicate them.
            RemoveAllViews();

            foreach (var property in ViewModel.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only public, non-indexed string properties are listed; indexers are skipped
                // because GetValue without index arguments would fail on them.
                if (property.PropertyType != typeof(string) || property.GetIndexParameters().Length > 0 || Skipped.Contains(property.Name))
                {
                    continue;
                }

                var value = property.GetValue(ViewModel) as string;
                // Null or empty values produce no line.
                if (!string.IsNullOrEmpty(value))
                {
                    AddTextView().Text = value;
                }
            }
        }

        private ICommand FindCommand()
        {
            // Picks the first public, non-indexed property whose type is or implements ICommand
            // and whose value is not null; a null view model or no such property yields null.
            return ViewModel?.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => typeof(ICommand).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0)
                .Select(p => p.GetValue(ViewModel) as ICommand)
                .FirstOrDefault(c => c != null);
        }
    }
}
