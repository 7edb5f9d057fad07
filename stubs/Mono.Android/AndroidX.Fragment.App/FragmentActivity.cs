// Stand-in of androidx.fragment.app.FragmentActivity (host stand-in, plain): an activity with the
// AndroidX fragment manager, moved with the activity's lifecycle; a <fragment> in its layout is
// added to that manager where it stands.
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    [Register("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager supportFragmentManager;

        static FragmentActivity()
        {
            LayoutInflater.FragmentViewFactory = LayoutInflater.FragmentViewFactory ?? InflateFragment;
        }

        /// <summary>The fragment named by android:name (its Java or managed name) goes into a frame
        /// with the element's id, added at once, as Android adds a layout's fragments.</summary>
        static View InflateFragment(Context context, XmlAttributeSet attrs, ViewGroup parent)
        {
            var container = new Android.Widget.FrameLayout(context, attrs);
            var name = attrs.Android("name") ?? attrs.ClassAttribute;
            var type = name == null ? null
                : Java.Interop.TypeManager.GetManagedTypes(name.Replace('.', '/'))
                    .Concat(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).Where(t => t != null))
                    .FirstOrDefault(t => typeof(Fragment).IsAssignableFrom(t));
            if (context is FragmentActivity activity && type != null && container.Id != 0)
            {
                var fragment = (Fragment)Activator.CreateInstance(type);
                fragment.InLayout = true;
                activity.SupportFragmentManager.BeginTransaction().Add(container.Id, fragment).CommitNow();
            }
            return container;
        }

        public FragmentActivity()
        {
        }

        protected FragmentActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public FragmentManager SupportFragmentManager
        {
            get
            {
                if (supportFragmentManager == null)
                {
                    supportFragmentManager = new FragmentManager(this);
                    if (LastFragmentStep != null)
                        supportFragmentManager.Dispatch(LastFragmentStep.Value);
                }
                return supportFragmentManager;
            }
        }

        /// <summary>Back: pops the fragment back stack first, else finishes.</summary>
        public override void OnBackPressed()
        {
            if (supportFragmentManager != null && supportFragmentManager.Core.PopBackStack(null, false))
                return;
            base.OnBackPressed();
        }

        internal override void DispatchFragments(FragmentStep step)
        {
            base.DispatchFragments(step);
            supportFragmentManager?.Dispatch(step);
        }

        internal override bool DispatchFragmentsOptionsItemSelected(IMenuItem item)
        {
            if (supportFragmentManager == null)
                return false;
            foreach (var fragment in supportFragmentManager.Core.Fragments)
                if (fragment.HasOptionsMenu && fragment.MenuVisibility && fragment.OnOptionsItemSelected(item))
                    return true;
            return false;
        }

        public virtual void SupportInvalidateOptionsMenu() => InvalidateOptionsMenu();
    }
}
