// Stand-in of MvvmCross (small working replacement): where the presenter puts a fragment view.
using System;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// On a fragment view: the presenter shows it in the current top activity, in the view with
    /// id FragmentContentId (replacing what is there), added to the back stack unless
    /// AddToBackStack is false. A top activity that implements IMvxFragmentHost places fragments
    /// itself instead.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class MvxFragmentPresentationAttribute : Attribute
    {
        public MvxFragmentPresentationAttribute()
        {
        }

        public MvxFragmentPresentationAttribute(Type activityHostViewModelType, int fragmentContentId, bool addToBackStack = true)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId;
            AddToBackStack = addToBackStack;
        }

        /// <summary>Documentation only here: the fragment goes in the current top activity.</summary>
        public Type ActivityHostViewModelType { get; set; }

        public int FragmentContentId { get; set; }

        public bool AddToBackStack { get; set; } = true;

        public string Tag { get; set; }
    }
}
