using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Bellalin.Mobile.Presentation.Droid
{
    /// <summary>
    /// A list row that shows one item of type T; the adapter calls BindViewHolder each time the
    /// row is (re)used for an item.
    /// </summary>
    public abstract class BaseViewHolder<T> : RecyclerView.ViewHolder
    {
        protected BaseViewHolder(View itemView) : base(itemView)
        {
        }

        public abstract void BindViewHolder(T dataSource);
    }
}
