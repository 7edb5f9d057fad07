/*
 * Shows a list of journey cards in a RecyclerView: JourneysAdapter inflates one cell layout per
 * row and hands each JourneyCardDisplayData to a JourneyViewHolder, which copies date, distance,
 * duration and score roundel into its views. Tapping the card's constraint layout runs the bound
 * item's JourneyTappedCommand. Assigning Journeys replaces the whole list and asks the
 * RecyclerView to redraw every row.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Presentation.Droid;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Java.Lang;
using SolsaVia.Core.ViewModels.MyDrive.Detail;

namespace SolsaVia.Droid.Views.MyDrive.Detail
{
    public class JourneyViewHolder : BaseViewHolder<JourneyCardDisplayData>, View.IOnClickListener
    {
        /// <summary>
        /// Holds the item bound last, so the click handler acts on whichever journey this recycled
        /// holder currently shows.
        /// </summary>
        private JourneyCardDisplayData _displayData;
        private readonly TextView _dateLabel;
        private readonly TextView _distanceLabel;
        private readonly TextView _durationLabel;
        private readonly ElementRoundelView _roundel;

        public JourneyViewHolder(View view) : base(view)
        {
            _dateLabel = view.FindViewById<TextView>(Resource.Id.label_my_drive_journey_date);
            _distanceLabel = view.FindViewById<TextView>(Resource.Id.label_my_drive_journey_distance);
            _durationLabel = view.FindViewById<TextView>(Resource.Id.label_my_drive_journey_duration);
            _roundel = view.FindViewById<ElementRoundelView>(Resource.Id.roundel_my_drive_journey);
            // The holder itself listens to the whole card, so one listener serves every item it is
            // later rebound to.
            view.FindViewById<ConstraintLayout>(Resource.Id.constraint_my_drive_journeys).SetOnClickListener(this);
        }

        public override void BindViewHolder(JourneyCardDisplayData dataSource)
        {
            _displayData = dataSource;
            _dateLabel.Text = _displayData.Date;
            _distanceLabel.Text = _displayData.Distance;
            _durationLabel.Text = _displayData.Duration;
            _roundel.SetUp(_displayData.ScoreRoundel);
        }

        public void OnClick(View v)
        {
            // The null check covers a tap that arrives before the first bind; the command's task
            // is not awaited here.
            _displayData?.JourneyTappedCommand.ExecuteAsync();
        }
    }

    public class JourneysAdapter : RecyclerView.Adapter
    {
        private IList<JourneyCardDisplayData> _journeys;
        private readonly Context _context;
        
        /// <summary>
        /// A null list counts as zero rows, so no bind is requested before Journeys is set.
        /// </summary>
        public override int ItemCount => Journeys?.Count ?? 0;

        public IList<JourneyCardDisplayData> Journeys
        {
            get => _journeys;
            set
            {
                _journeys = value;
                // Reports a full data-set change rather than item ranges, so every visible row is
                // rebound even if only one journey differs.
                NotifyDataSetChanged();
            }
        }

        public JourneysAdapter(Context context)
        {
            _context = context;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            ((JourneyViewHolder)holder).BindViewHolder(_journeys[position]);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Passing parent with attachToRoot false gives the cell the parent's layout params
            // while leaving attachment to the RecyclerView.
            var itemView = LayoutInflater.From(_context).Inflate(Resource.Layout.cell_my_drive_journey, parent, false);
            return new JourneyViewHolder(itemView);
        }
    }
}
