/*
 * Compound view with a header label and a sub-header label, used as the tappable date row of the
 * change-date screen. Its constructors add nothing of their own. Initialize inflates
 * date_selection_view into this view and sets both labels, and UpdateSubHeader then replaces only
 * the sub-header text.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Bellalin.Mobile.Presentation.Models;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle;

public class DateSelectionView : LinearLayout
{
    private TextView _labelSubHeader;

    public DateSelectionView(Context context)
        : base(context)
    {

    }

    public DateSelectionView(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {

    }

    public DateSelectionView(Context context, IAttributeSet attrs, int defStyle)
        : base(context, attrs, defStyle)
    {

    }

    public void Initialize(string header, string subHeader)
    {
        Inflate(Context, Resource.Layout.date_selection_view, this);

        var labelHeader = FindViewById<TextView>(Resource.Id.labelHeader);
        _labelSubHeader = FindViewById<TextView>(Resource.Id.labelSubHeader);

        labelHeader.SetTextAndFont(header, FontStyle.GeneralContent);
        _labelSubHeader.SetTextAndFont(subHeader, FontStyle.Help);
    }

    public void UpdateSubHeader(string subHeader)
    {
        // Relies on Initialize having run, since _labelSubHeader is assigned only there.
        _labelSubHeader.Text = subHeader;
    }
}
