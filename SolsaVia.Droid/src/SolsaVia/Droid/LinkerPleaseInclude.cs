/*
 * Holds references that keep types and members from being removed by the Xamarin Android linker,
 * which strips code it sees no static reference to. Members reached only by reflection, such as
 * those used by data binding, are invisible to that analysis. Each Include method names a type as
 * its parameter or touches an event or property of it. The bodies exist to be seen by the linker,
 * not to do useful work.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Input;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Diagnostics.AppDynamics;
using Bellalin.Mobile.Components.AppStore.Droid;
using Bellalin.Mobile.Components.Connectivity.Droid;
using Bellalin.Mobile.Components.Cookies.Droid;
using Bellalin.Mobile.Components.Crypto.Droid;
using Bellalin.Mobile.Components.Data.KeyValue.Droid;
using Bellalin.Mobile.Components.Data.Sqlite.Droid.Connection;
using Bellalin.Mobile.Components.Email.Droid;
using Bellalin.Mobile.Components.Environment.Droid;
using Bellalin.Mobile.Components.Firebase.Droid;
using Bellalin.Mobile.Components.Http.Droid.Connection;
using Bellalin.Mobile.Components.Notifications.Droid;
using Bellalin.Mobile.Components.Notifications.Push.Droid;
using Bellalin.Mobile.Components.Phone.Droid;
using Bellalin.Mobile.Components.Resource.Droid.Loader;
using Bellalin.Mobile.Components.UriInvocation.Droid;
using Bellalin.Mobile.Models;
using Bellalin.Mobile.Repositories;
using Bellalin.Mobile.Repositories.User.Migrations;

namespace SolsaVia.Droid
{
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // Subscribing to Click and both reading and writing Text is enough to keep that event
            // and property.
            button.Click += (s, e) => button.Text = button.Text ?? "";
        }

        public void Include(CheckBox checkBox)
        {
            // Keeps CheckedChange and both accessors of Checked.
            checkBox.CheckedChange += (sender, args) => { checkBox.Checked = !checkBox.Checked; };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => { @switch.Checked = !@switch.Checked; };
        }

        public void Include(View view)
        {
            view.Click += (s, e) => view.ContentDescription = view.ContentDescription ?? "";
        }

        public void Include(TextView text)
        {
            // Both change events and the Text and Hint accessors are referenced, covering text
            // binding in either direction.
            text.TextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.AfterTextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include(CheckedTextView text)
        {
            text.TextChanged += (sender, args) => text.Text = text.Text ?? "";
            text.Hint = text.Hint ?? "";
        }

        public void Include(CompoundButton cb)
        {
            // CheckBox and Switch derive from CompoundButton; this covers the base type's own
            // members.
            cb.CheckedChange += (sender, args) => cb.Checked = !cb.Checked;
        }

        public void Include(SeekBar sb)
        {
            // References ProgressChanged and, through the compound assignment, both Progress
            // accessors.
            sb.ProgressChanged += (sender, args) => sb.Progress += 1;
        }

        public void Include(Activity act)
        {
            act.Title = act.Title ?? "";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            // Reading each event argument property keeps it; the interpolated string is discarded.
            changed.CollectionChanged += (s, e) => $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}".ToString();
        }

        public void Include(ICommand command)
        {
            // Touches CanExecuteChanged, CanExecute and Execute, the members a command binding
            // calls.
            command.CanExecuteChanged += (s, e) =>
            {
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) =>
            {
                // Reading PropertyName is enough to keep it; the value read is discarded.
                var name = e.PropertyName;
            };
        }

        /// <summary>
        /// Empty methods like this one keep a whole component type simply by naming it as a
        /// parameter.
        /// </summary>
        public void Include(DroidResourceLoader droidResourceLoader)
        {
        }

        public void Include(DroidPhoneDialer droidPhoneDialer)
        {
        }

        public void Include(AppDynamicsDiagnosticsTracker diagnosticsTracker)
        {
        }

        public void Include(DroidSqliteConnectionFactory factory)
        {
        }

        public void Include(DroidCrypto crypto)
        {
        }

        public void Include(Bellalin.Mobile.Components.Analytics.Droid.DroidAnalyticsComponent analyticsComponent)
        {
        }

        public void Include(DroidCookieStore cookieStore)
        {
        }

        public void Include(DroidEmailComposer emailComposer)
        {
        }

        public void Include(DroidAppInfo appInfo)
        {
        }

        public void Include(DroidNativeHttpErrorHandler httpErrorHandler)
        {
        }

        public void Include(DroidNotificationGenerator notificationGenerator)
        {
        }

        public void Include(DroidPushTracker notificationTracker)
        {
        }

        public void Include(DroidPushRegistrator pushRegistrator)
        {
        }

        public void Include(DroidUriComponent uriComponent)
        {
        }

        public void Include(SharedPreferencesStore sharedPreferencesStore)
        {
        }

        /// <summary>
        /// Generic repository types are referenced with each entity type argument listed here.
        /// </summary>
        public void Include(BasicSerializingRepository<UserActivity> userRepository)
        {
        }

        public void Include(UserActivityMigration userActivityMigration)
        {
        }

        public void Include(BasicSerializingRepository<UserDecisions> userRepository)
        {
        }

        public void Include(UserDecisionsMigration userDecisionsMigration)
        {
        }

        public void Include(DroidConnectionChecker connectionChecker)
        {
        }

        public void Include(DroidAppStoreComponent appStoreComponent)
        {
        }

        public void Include(DroidDeviceNotificationSettingsComponent notificationSettingsComponent)
        {
        }

        public void Include(DroidFirebaseComponent firebaseComponent)
        {
        }

        /// <summary>
        /// The customer repository is referenced through its fully qualified name.
        /// </summary>
        public void Include(Bellalin.Mobile.Repositories.BasicInMemoryRepository<Bellalin.Mobile.Models.Customer.Customer> customerRepository)
        {
        }
    }
}
