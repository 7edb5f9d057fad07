using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid.Cards.ViewHolders;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace Bellalin.Mobile.Presentation.Droid.Cards
{
    /// <summary>
    /// The dashboard list: the items of every section, sections in order, each item a row (the
    /// greeting, section titles, messages, product cards, loading cards...). Cards are as wide as
    /// the given width (the screen width in pixels). UpdateData replaces the items without
    /// notifying the list; the caller calls NotifyDataSetChanged.
    /// </summary>
    public class CardRecyclerViewAdapter : DisplayDataRecyclerViewAdapter
    {
        public CardRecyclerViewAdapter(Context context, int width, DisplayDataViewHolderFactory factory = null) : base(context, factory)
        {
            Width = width;
        }

        public int Width { get; }

        public IList<DisplayDataSection> Sections { get; private set; } = new List<DisplayDataSection>();

        public void UpdateData(IList<DisplayDataSection> sections)
        {
            Sections = sections?.Where(s => s != null).ToList() ?? new List<DisplayDataSection>();
            SetItems(Sections.SelectMany(s => s.Items ?? new List<BaseDisplayData>()));
        }

        protected override void OnViewHolderCreated(RecyclerView.ViewHolder holder)
        {
            if (Width > 0)
            {
                var layoutParameters = holder.ItemView.LayoutParameters
                                       ?? new RecyclerView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                layoutParameters.Width = Width;
                holder.ItemView.LayoutParameters = layoutParameters;
            }
        }
    }
}
