// Stand-in of MvvmCross (small working replacement): the binding context of an Android view. The
// framework binds in code, so a binding context here only holds the data context and inflates layouts.
using System;
using Android.Content;
using Android.Views;

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>What views bind against: the data context (the view model).</summary>
    public interface IMvxBindingContext
    {
        object DataContext { get; set; }

        /// <summary>Raised after DataContext changes.</summary>
        event EventHandler DataContextChanged;
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        public event EventHandler DataContextChanged;

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                DataContextChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    using MvvmCross.Binding.BindingContext;

    public interface IMvxAndroidBindingContext : IMvxBindingContext
    {
        LayoutInflater LayoutInflater { get; }

        /// <summary>Inflates the layout with the view's inflater; attached to viewGroup when it is given.</summary>
        View BindingInflate(int resourceId, ViewGroup viewGroup);

        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    /// <summary>The inflater comes from the given source (an activity's LayoutInflater) or else from the context.</summary>
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        readonly Context _context;
        readonly Func<LayoutInflater> _inflaterSource;

        public MvxAndroidBindingContext(Context context, Func<LayoutInflater> inflaterSource = null, object dataContext = null)
            : base(dataContext)
        {
            _context = context;
            _inflaterSource = inflaterSource;
        }

        public LayoutInflater LayoutInflater
            => _inflaterSource?.Invoke()
               ?? (_context != null ? LayoutInflater.From(_context) : throw new InvalidOperationException("The binding context has no inflater: its view has no context yet"));

        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot) => LayoutInflater.Inflate(resourceId, viewGroup, attachToRoot);
    }

    public static class MvxBindingContextOwnerExtensions
    {
        /// <summary>Inflates a layout through the owner's binding context (the view's inflater).</summary>
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
            => AndroidContext(owner).BindingInflate(resourceId, viewGroup);

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => AndroidContext(owner).BindingInflate(resourceId, viewGroup, attachToRoot);

        static IMvxAndroidBindingContext AndroidContext(IMvxBindingContextOwner owner)
        {
            if (owner == null) throw new ArgumentNullException(nameof(owner));
            return owner.BindingContext as IMvxAndroidBindingContext
                   ?? throw new InvalidOperationException(owner.GetType().Name + " has no Android binding context");
        }
    }
}
