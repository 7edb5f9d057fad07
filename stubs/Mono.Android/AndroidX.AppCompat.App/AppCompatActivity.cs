// Stand-in of androidx.appcompat.app.AppCompatActivity, ActionBar, AppCompatDialog and AlertDialog
// (host stand-in, plain). The support action bar is the Toolbar given to SetSupportActionBar: its
// title is the toolbar's title; Up (home as up) reaches OnOptionsItemSelected as android.R.id.home.
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace AndroidX.AppCompat.App
{
    /// <summary>
    /// Stub in which the support action bar wraps the Toolbar passed to SetSupportActionBar, so its
    /// title, subtitle and visibility live on that toolbar. A home item with home-as-up set reaches
    /// OnSupportNavigateUp.
    /// </summary>
    [Register("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
    public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
    {
        ActionBar supportActionBar;

        public AppCompatActivity()
        {
        }

        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ActionBar SupportActionBar => supportActionBar;

        public virtual void SetSupportActionBar(AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            supportActionBar = toolbar == null ? null : new ActionBar(this, toolbar);
            if (toolbar != null && Title != null && toolbar.Title == null)
                toolbar.Title = Title;
            InvalidateOptionsMenu();
        }

        protected override void OnTitleChanged(Java.Lang.ICharSequence title, Android.Graphics.Color color)
        {
            base.OnTitleChanged(title, color);
            if (supportActionBar != null)
                supportActionBar.Title = title?.ToString();
        }

        /// <summary>
        /// Always finishes the activity and returns true, unlike AppCompat, which goes to the
        /// parent activity and returns false when there is none.
        /// </summary>
        public virtual bool OnSupportNavigateUp()
        {
            Finish();
            return true;
        }

        public override bool OnMenuItemSelected(int featureId, IMenuItem item)
        {
            if (base.OnMenuItemSelected(featureId, item))
                return true;
            if (item.ItemId == HomeId && supportActionBar != null && supportActionBar.DisplayHomeAsUpEnabled)
                return OnSupportNavigateUp();
            return false;
        }

        internal const int HomeId = Android.Resource.Id.Home;

        /// <summary>
        /// One shared delegate serves every activity here; AppCompat gives each activity its own.
        /// </summary>
        public AppCompatDelegate Delegate => AppCompatDelegate.Instance;
    }

    [Register("androidx/appcompat/app/AppCompatDelegate", DoNotGenerateAcw = true)]
    public class AppCompatDelegate : Java.Lang.Object
    {
        internal static readonly AppCompatDelegate Instance = new AppCompatDelegate();

        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;
        public const int ModeNightFollowSystem = -1;

        /// <summary>
        /// Only stored in this stub; AppCompat also applies a changed night mode to running
        /// activities.
        /// </summary>
        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;

        public static bool CompatVectorFromResourcesEnabled { get; set; }
    }

    [Register("androidx/appcompat/app/ActionBar", DoNotGenerateAcw = true)]
    public class ActionBar : Java.Lang.Object
    {
        readonly AppCompatActivity activity;

        internal ActionBar(AppCompatActivity activity, AndroidX.AppCompat.Widget.Toolbar toolbar)
        {
            this.activity = activity;
            Toolbar = toolbar;
        }

        /// <summary>The toolbar standing as the action bar (stand-in addition).</summary>
        public AndroidX.AppCompat.Widget.Toolbar Toolbar { get; }

        public string Title
        {
            get => Toolbar.Title;
            set => Toolbar.Title = value;
        }

        public Java.Lang.ICharSequence TitleFormatted
        {
            get => Title == null ? null : new Java.Lang.String(Title);
            set => Title = value?.ToString();
        }

        public void SetTitle(int resId) => Title = activity.Resources.GetString(resId);

        public string Subtitle
        {
            get => Toolbar.Subtitle;
            set => Toolbar.Subtitle = value;
        }

        public bool DisplayHomeAsUpEnabled { get; private set; }

        public bool DisplayShowTitleEnabled { get; private set; } = true;

        public bool DisplayShowHomeEnabled { get; private set; }

        public bool IsShowing { get; private set; } = true;

        /// <summary>
        /// Only records the flag that OnMenuItemSelected reads; AppCompat also shows the Up button
        /// on the bar.
        /// </summary>
        public void SetDisplayHomeAsUpEnabled(bool enabled) => DisplayHomeAsUpEnabled = enabled;

        /// <summary>
        /// Only records the flag; AppCompat also shows or hides the title.
        /// </summary>
        public void SetDisplayShowTitleEnabled(bool showTitle) => DisplayShowTitleEnabled = showTitle;

        public void SetDisplayShowHomeEnabled(bool showHome) => DisplayShowHomeEnabled = showHome;

        /// <summary>
        /// This method and the three below have empty bodies; AppCompat changes the Up button's
        /// state, icon or description.
        /// </summary>
        public void SetHomeButtonEnabled(bool enabled)
        {
        }

        public void SetHomeAsUpIndicator(int resId)
        {
        }

        public void SetHomeAsUpIndicator(Android.Graphics.Drawables.Drawable indicator)
        {
        }

        public void SetHomeActionContentDescription(int resId)
        {
        }

        public float Elevation { get; set; }

        public void Show()
        {
            IsShowing = true;
            Toolbar.Visibility = ViewStates.Visible;
        }

        public void Hide()
        {
            IsShowing = false;
            Toolbar.Visibility = ViewStates.Gone;
        }
    }

    [Register("androidx/appcompat/app/AppCompatDialog", DoNotGenerateAcw = true)]
    public class AppCompatDialog : Android.App.Dialog
    {
        public AppCompatDialog(Context context) : base(context)
        {
        }

        public AppCompatDialog(Context context, int theme) : base(context, theme)
        {
        }
    }

    [Register("androidx/appcompat/app/AlertDialog", DoNotGenerateAcw = true)]
    public class AlertDialog : Android.App.AlertDialog
    {
        protected internal AlertDialog(Context context) : base(context)
        {
        }

        protected internal AlertDialog(Context context, int themeResId) : base(context, themeResId)
        {
        }

        [Register("androidx/appcompat/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
        public new class Builder : Android.App.AlertDialog.Builder
        {
            public Builder(Context context) : base(context)
            {
            }

            public Builder(Context context, int themeResId) : base(context, themeResId)
            {
            }

            public new Builder SetTitle(string title) { base.SetTitle(title); return this; }
            public new Builder SetTitle(int titleId) { base.SetTitle(titleId); return this; }
            public new Builder SetTitle(Java.Lang.ICharSequence title) { base.SetTitle(title); return this; }
            public new Builder SetMessage(string message) { base.SetMessage(message); return this; }
            public new Builder SetMessage(int messageId) { base.SetMessage(messageId); return this; }
            public new Builder SetMessage(Java.Lang.ICharSequence message) { base.SetMessage(message); return this; }
            public new Builder SetView(View view) { base.SetView(view); return this; }
            public new Builder SetView(int layoutResId) { base.SetView(layoutResId); return this; }
            public new Builder SetCancelable(bool cancelable) { base.SetCancelable(cancelable); return this; }
            public new Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { base.SetItems(items, handler); return this; }
            public new Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { base.SetPositiveButton(text, handler); return this; }
            public new Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) { base.SetPositiveButton(textId, handler); return this; }
            public new Builder SetPositiveButton(string text, IDialogInterfaceOnClickListener listener) { base.SetPositiveButton(text, listener); return this; }
            public new Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { base.SetNegativeButton(text, handler); return this; }
            public new Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) { base.SetNegativeButton(textId, handler); return this; }
            public new Builder SetNegativeButton(string text, IDialogInterfaceOnClickListener listener) { base.SetNegativeButton(text, listener); return this; }
            public new Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { base.SetNeutralButton(text, handler); return this; }
            public new Builder SetNeutralButton(int textId, EventHandler<DialogClickEventArgs> handler) { base.SetNeutralButton(textId, handler); return this; }
            public new Builder SetNeutralButton(string text, IDialogInterfaceOnClickListener listener) { base.SetNeutralButton(text, listener); return this; }

            public new AlertDialog Create() => Fill(new AlertDialog(Context));

            public new AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
