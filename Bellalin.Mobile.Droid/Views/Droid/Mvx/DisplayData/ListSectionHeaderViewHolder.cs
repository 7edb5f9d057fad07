using System.Linq;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace Bellalin.Mobile.Views.Droid.Mvx.DisplayData
{
    /// <summary>
    /// A list's section title. The item view is the app's header cell: its TextView with the id
    /// "list_section_header_title" shows the title (else the item view itself when it is a
    /// TextView, else its first TextView).
    /// </summary>
    public class ListSectionHeaderViewHolder : BaseViewHolder<ListSectionHeaderDisplayData>
    {
        public const string TitleIdName = "list_section_header_title";

        public ListSectionHeaderViewHolder(View itemView) : base(itemView)
        {
            LabelTitle = DisplayDataViews.FindTextView(itemView, TitleIdName);
        }

        public TextView LabelTitle { get; }

        public override void BindViewHolder(ListSectionHeaderDisplayData dataSource)
        {
            if (LabelTitle != null)
                LabelTitle.Text = dataSource?.Title;
        }
    }

    /// <summary>A line between list items, indented when the divider asks for a left border.</summary>
    public class DisplayDataDividerViewHolder : BaseViewHolder<DividerDisplayData>
    {
        public const string DividerIdName = "display_data_divider";

        public DisplayDataDividerViewHolder(View itemView) : base(itemView)
        {
            Divider = DisplayDataViews.FindView(itemView, DividerIdName) ?? itemView;
        }

        /// <summary>The line itself (the item view when the cell names none).</summary>
        public View Divider { get; }

        /// <summary>The indent applied for ShowLeftBorder (pixels).</summary>
        public int LeftIndent { get; private set; }

        public override void BindViewHolder(DividerDisplayData dataSource)
        {
            LeftIndent = dataSource != null && dataSource.ShowLeftBorder
                ? DisplayDataViews.DimensionPixels(ItemView.Context, "ListDataPadding", 16)
                : 0;
            Divider.SetPadding(LeftIndent, Divider.PaddingTop, Divider.PaddingRight, Divider.PaddingBottom);
        }
    }

    /// <summary>Finds the views the framework's holders fill in the app's cells, by id name.</summary>
    internal static class DisplayDataViews
    {
        public static View FindView(View root, string idName)
        {
            if (root == null)
                return null;
            var id = root.Context.Resources.GetIdentifier(idName, "id", root.Context.PackageName);
            return id == 0 ? null : root.FindViewById(id);
        }

        public static TextView FindTextView(View root, string idName)
        {
            if (FindView(root, idName) is TextView named)
                return named;
            return FirstTextView(root);
        }

        /// <summary>The app's dimension of that name in pixels (fallbackPixels when it has none).</summary>
        public static int DimensionPixels(Android.Content.Context context, string name, int fallbackPixels)
        {
            var id = context.Resources.GetIdentifier(name, "dimen", context.PackageName);
            return id == 0 ? fallbackPixels : context.Resources.GetDimensionPixelSize(id);
        }

        private static TextView FirstTextView(View view)
        {
            if (view is TextView text)
                return text;
            if (view is ViewGroup group)
            {
                for (var index = 0; index < group.ChildCount; index++)
                {
                    var found = FirstTextView(group.GetChildAt(index));
                    if (found != null)
                        return found;
                }
            }
            return null;
        }
    }
}
