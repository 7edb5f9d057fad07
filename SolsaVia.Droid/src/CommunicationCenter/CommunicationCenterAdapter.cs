/*
 * Feeds a RecyclerView with a mixed list of message rows and footer rows. UpdateData tags each
 * incoming item with a row kind and replaces the whole list. GetItemViewType reports the stored
 * tag, OnCreateViewHolder inflates the layout for that tag, and OnBindViewHolder hands the stored
 * item to the matching holder. Tag and item are kept together so the kind chosen for a position
 * always matches the data bound there.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter;

namespace SolsaVia.Droid.Views.CommunicationCenter
{
    public class CommunicationCenterAdapter : RecyclerView.Adapter
    {
        private readonly Context _context;

        /// <summary>
        /// Starts empty so ItemCount is 0 before the first UpdateData call.
        /// </summary>
        private IList<Tuple<ViewType, BaseDisplayData>> _typedDisplayData = new List<Tuple<ViewType, BaseDisplayData>>();

        public override int ItemCount => _typedDisplayData.Count;

        public CommunicationCenterAdapter(Context context)
        {
            _context = context;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var displayData = _typedDisplayData[position].Item2;

            switch (holder)
            {
                case CommunicationCenterMessageViewHolder viewHolder:
                    // The cast holds because holders are created from the tag stored with this
                    // same item, and a Message tag is only ever paired with message data.
                    viewHolder.BindViewHolder((CommunicationCenterMessageDisplayData)displayData);
                    break;
                case CommunicationCenterFooterViewHolder viewHolder:
                    viewHolder.BindViewHolder((CommunicationCenterFooterDisplayData)displayData);
                    break;
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            switch ((ViewType)viewType)
            {
                case ViewType.Message:
                    return new CommunicationCenterMessageViewHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.communication_center_message_view, parent, false));
                case ViewType.Footer:
                    return new CommunicationCenterFooterViewHolder(LayoutInflater.From(_context).Inflate(Resource.Layout.communication_center_footer_view, parent, false));
            }

            // Reached only for an integer outside the two enum values.
            throw new ArgumentException($"Unhandled view type: {viewType}");
        }

        public override int GetItemViewType(int position)
        {
            return (int)_typedDisplayData[position].Item1;
        }

        public void UpdateData(IList<BaseDisplayData> displayData)
        {
            // A full reset rather than per-item notifications; the previous list is discarded.
            _typedDisplayData = GenerateTypedList(displayData);
            NotifyDataSetChanged();
        }

        private IList<Tuple<ViewType, BaseDisplayData>> GenerateTypedList(IList<BaseDisplayData> displayData)
        {
            var typedList = new List<Tuple<ViewType, BaseDisplayData>>();

            foreach (var item in displayData)
            {
                // Items that are neither message nor footer data match no case and are dropped, so
                // row positions count only the kept items; for example, [message, other, footer]
                // yields two rows.
                switch (item)
                {
                    case CommunicationCenterMessageDisplayData typedMessageDisplayData:
                        typedList.Add(new Tuple<ViewType, BaseDisplayData>(ViewType.Message, typedMessageDisplayData));
                        break;
                    case CommunicationCenterFooterDisplayData typedFooterDisplayData:
                        typedList.Add(new Tuple<ViewType, BaseDisplayData>(ViewType.Footer, typedFooterDisplayData));
                        break;
                }
            }

            return typedList;
        }

        private enum ViewType
        {
            Message,
            Footer
        }
    }
}
