using System;
using System.Windows.Input;
using Android.Views;
using Android.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Elements;
using Bellalin.Mobile.Presentation.Droid.Elements.Details;
using Bellalin.Mobile.ViewModels.DisplayData;

namespace Bellalin.Mobile.Presentation.Droid.Cards
{
    /// <summary>
    /// A card row showing a CardDisplayData: its elements, one element view each, in an element
    /// collection view put into the row's view (a view group, e.g. the root of an app card
    /// layout). A tap on the card runs its DisplayDataTappedCommand. While the card is loading
    /// its elements are hidden. Subclasses choose the element view factory (the card template).
    /// </summary>
    public abstract class BaseCardDisplayDataTemplateViewHolder : BaseViewHolder<CardDisplayData>
    {
        private readonly ElementCollectionView _elements;
        private IAsyncCommand _tappedCommand;

        protected BaseCardDisplayDataTemplateViewHolder(View itemView) : base(itemView)
        {
            _elements = new ElementCollectionView(itemView.Context);
            if (itemView is ViewGroup group)
            {
                group.AddView(_elements);
            }

            itemView.Click += OnCardClick;
        }

        public CardDisplayData DisplayData { get; private set; }

        public ElementCollectionView ElementsView => _elements;

        protected virtual IDroidElementViewFactory ElementViewFactory { get; } = new ElementDetailsViewFactory();

        public override void BindViewHolder(CardDisplayData dataSource)
        {
            DisplayData = dataSource;
            _tappedCommand = dataSource?.DisplayDataTappedCommand;
            ItemView.Clickable = _tappedCommand != null;
            ItemView.ContentDescription = dataSource?.Tag;

            if (dataSource == null || dataSource.IsLoading)
            {
                _elements.SetUp((System.Collections.Generic.IList<Bellalin.Mobile.Presentation.Elements.ElementViewModel>)null, ElementViewFactory);
                return;
            }

            _elements.SetUp(dataSource.Elements, ElementViewFactory);
        }

        private void OnCardClick(object sender, EventArgs e)
        {
            var command = _tappedCommand;
            if (command != null && command.CanExecute(null))
            {
                command.ExecuteAsync().ConfigureAwait(false);
            }
        }
    }
}
