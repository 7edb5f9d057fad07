/*
 * RecyclerView adapter listing candidate replacement vehicles followed by one footer row. Each
 * vehicle row is a ConfirmVehicleItemViewHolder that shows make, model and year, and registration,
 * styles itself as selected or not, and passes its position to the supplied action when tapped.
 * The footer is a ConfirmVehicleFooterViewHolder whose text runs the not-right-vehicle command.
 * UpdateDisplayData only swaps the list and sends no change notification, so callers must ask the
 * RecyclerView to refresh afterwards.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Extensions;
using Android.Graphics;
using SolsaVia.Core.Models.DisplayData.ReplaceVehicle;

namespace SolsaVia.Droid.Views.Products.Detail.Motor.ReplaceVehicle
{
    public class ConfirmVehicleAdapter : RecyclerView.Adapter
    {
        private IList<ReplacementVehicleDisplayData> _displayData;

        private readonly Context _context;
        private readonly Action<int> _vehicleTappedAction;
        private readonly IAsyncCommand _notRightVehicleCommand;

        public ConfirmVehicleAdapter(Context context, Action<int> vehicleTappedAction, IAsyncCommand notRightVehicleCommand)
        {
            _context = context;
            _vehicleTappedAction = vehicleTappedAction;
            _notRightVehicleCommand = notRightVehicleCommand;
        }
        
        /// <summary>
        /// The footer always exists. With null data the count is 1 (footer only); with three
        /// vehicles it is 4, where positions 0–2 are vehicles and position 3 is the footer.
        /// </summary>
        public override int ItemCount => (_displayData == null) ? 1 : _displayData.Count + 1;

        public override int GetItemViewType(int position)
        {
            // The position equal to the data count is the last slot, the footer. With null data
            // the only position, 0, is also the footer.
            if (_displayData != null && position != _displayData.Count)
            {
                return (int)ViewType.Vehicle;
            }

            return (int)ViewType.Footer;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder.ItemViewType == (int)ViewType.Vehicle)
            {
                var viewHolder = (ConfirmVehicleItemViewHolder)holder;
                // Vehicle rows occur only at positions below _displayData.Count, so the index is
                // in range for the list the types were computed from. Footer rows need no binding:
                // their text and handler are set once in the holder's constructor.
                var data = _displayData[position];

                viewHolder.BindViewHolder(_context, data.Make, data.ModelAndYearOfManufacture, data.RegistrationNumber, position, data.IsSelected);
            }
        }

        private enum ViewType
        {
            /// <summary>
            /// Values 1 and 2 are handed to RecyclerView as view-type ints and cast back in
            /// OnCreateViewHolder.
            /// </summary>
            Vehicle = 1,
            Footer,
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder vh = null;

            switch ((ViewType)viewType)
            {
                case ViewType.Vehicle:
                    var view = LayoutInflater.From(_context).Inflate(Resource.Layout.ConfirmVehicleItem, parent, false);
                    vh = new ConfirmVehicleItemViewHolder(view, _vehicleTappedAction);
                    break;
                case ViewType.Footer:
                    var footerview = LayoutInflater.From(_context).Inflate(Resource.Layout.ConfirmVehicleFooterItem, parent, false);
                    vh = new ConfirmVehicleFooterViewHolder(footerview, _notRightVehicleCommand);
                    break;
                default:
                    // Reached only if a type other than the two returned by GetItemViewType
                    // arrives.
                    throw new ArgumentException("Unexpected view type");
            }

            return vh;
        }

        public void UpdateDisplayData(IList<ReplacementVehicleDisplayData> displayData)
        {
            _displayData = displayData;
        }
    }

    public class ConfirmVehicleFooterViewHolder : RecyclerView.ViewHolder
    {
        private readonly TextView _labelMessage;
        private readonly IAsyncCommand _notTheRightVehicleCommand;

        public ConfirmVehicleFooterViewHolder(View view, IAsyncCommand notRightVehicleCommand) : base(view)
        {
            _notTheRightVehicleCommand = notRightVehicleCommand;
            _labelMessage = view.FindViewById<TextView>(Resource.Id.credentialsNotCorrectTextView);

            _labelMessage.SetTextAndFont(Core.StringResources.ReplaceVehicleStrings.NotTheRightVehicle, Bellalin.Mobile.Presentation.Models.FontStyle.Paragraph);

            // Subscribed once, in the constructor; the footer is never rebound, so each created
            // footer holder has exactly one handler.
            _labelMessage.Click += Click;
        }

        /// <summary>
        /// The command is executed with a null parameter.
        /// </summary>
        private void Click(object sender, EventArgs e) => _notTheRightVehicleCommand.Execute(null);
    }

    public class ConfirmVehicleItemViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// Position from the latest bind. It is overwritten on every rebind, so a recycled holder
        /// reports its current row rather than the row it was created for.
        /// </summary>
        private int _index;

        private readonly View _root;
        private readonly TextView _labelMake;
        private readonly TextView _labelModel;
        private readonly TextView _labelRegistration;
        private readonly Action<int> _clickAction;

        public ConfirmVehicleItemViewHolder(View view, Action<int> clickAction) : base(view)
        {
            _root = view;
            _clickAction = clickAction;
            // The whole row is clickable. The handler is attached once per holder and reads _index
            // only at click time.
            view.Click += Click;

            _labelMake = view.FindViewById<TextView>(Resource.Id.confirmVehicleItemMake);
            _labelModel = view.FindViewById<TextView>(Resource.Id.confirmVehicleItemModel);
            _labelRegistration = view.FindViewById<TextView>(Resource.Id.confirmVehicleItemRegistration);
        }

        public void BindViewHolder(Context context, string make, string model, string registration, int position, bool isSelected)
        {
            _labelMake.SetTextAndFont(make, Bellalin.Mobile.Presentation.Models.FontStyle.Subtitle);
            _labelModel.SetTextAndFont(model, Bellalin.Mobile.Presentation.Models.FontStyle.Paragraph);
            _labelRegistration.SetTextAndFont(registration, Bellalin.Mobile.Presentation.Models.FontStyle.Paragraph);

            // The position is stored here because the click handler has no other way to know which
            // row it belongs to.
            _index = position;

            UpdateSelectionState(context, isSelected);
        }

        private void UpdateSelectionState(Context context, bool isSelected)
        {
            int backgroundResource, colorResource;

            // Selected rows get white text on the yellow gradient card, and others get blueberry
            // text on the white card. Both branches set the background and all three colours, so a
            // recycled holder never keeps the previous row's look.
            if (isSelected)
            {
                colorResource = Android.Resource.Color.White;
                backgroundResource = Resource.Drawable.background_card_gradient_1px_yellow;
            }
            else
            {
                colorResource = Resource.Color.blueberry;
                backgroundResource = Resource.Drawable.background_card_1px_white;
            }

            _root.Background = ContextCompat.GetDrawable(context, backgroundResource);

            // GetColor returns a packed ARGB int, which is wrapped in a Color for SetTextColor.
            var textColor = new Color(ContextCompat.GetColor(context, colorResource));

            _labelMake.SetTextColor(textColor);
            _labelModel.SetTextColor(textColor);
            _labelRegistration.SetTextColor(textColor);
        }

        /// <summary>
        /// The holder changes no styling itself; a row's look changes only when it is bound again
        /// with a new IsSelected value.
        /// </summary>
        private void Click(object sender, EventArgs e) => _clickAction.Invoke(_index);
    }
}
