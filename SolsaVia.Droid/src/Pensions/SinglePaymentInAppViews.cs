using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Droid.Elements.List;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Pensions;
using Bellalin.Mobile.ViewModels.Resources.Pension;
using Bellalin.Mobile.Views.Droid.Mvx;
using Bellalin.Mobile.Views.Droid.Mvx.Pension;
using SolsaVia.Core.ViewModels;
using SolsaVia.Core.ViewModels.Pensions;

namespace SolsaVia.Droid.Views.Pensions
{
    /// <summary>
    /// What the payment screens written beside the first ones share: their layout under a toolbar
    /// with its title, and the cancel menu, whose item runs the view model's exit command.
    /// </summary>
    public abstract class SinglePaymentInAppView<TViewModel> : BaseSolsaViaView<TViewModel> where TViewModel : BaseSolsaViaViewModel
    {
        protected abstract IAsyncCommand ExitCommand { get; }

        public override bool OnOptionsItemSelected(IMenuItem item) =>
            item.ItemId == Resource.Id.action_cancel ? Cancel() : base.OnOptionsItemSelected(item);

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.cancel_menu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        private bool Cancel()
        {
            ExitCommand?.ExecuteAsync();
            return true;
        }

        protected void SetContent(int layout, string title)
        {
            SetContentView(layout);
            SetSupportActionBar(FindViewById<Toolbar>(Resource.Id.toolbar));
            SupportActionBar.Title = title;
        }

        /// <summary>The screen as a plain list of elements: the list's adapter.</summary>
        protected ElementBasedAdapter SetElementList(string title)
        {
            SetContent(Resource.Layout.Activity_SinglePaymentInAppSubmit, title);
            var adapter = new ElementBasedAdapter(this, new ElementViewHolderFactory());
            var recyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewElements);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this));
            recyclerView.SetAdapter(adapter);
            return adapter;
        }
    }

    /// <summary>A payment screen showing its view model's child view model in the layout's child view.</summary>
    public abstract class SinglePaymentInAppChildView<TViewModel, TChildView, TChildViewModel> : SinglePaymentInAppView<TViewModel>
        where TViewModel : BaseSolsaViaViewModel where TChildView : ElementChildView<TChildViewModel> where TChildViewModel : class
    {
        private readonly int _layout;
        private readonly Func<TViewModel, IAsyncCommand> _exitCommand;
        private readonly Func<TViewModel, TChildViewModel> _setUp;

        /// <summary>setUp sets the view model up and gives its child view model.</summary>
        protected SinglePaymentInAppChildView(int layout, Func<TViewModel, IAsyncCommand> exitCommand, Func<TViewModel, TChildViewModel> setUp)
        {
            _layout = layout;
            _exitCommand = exitCommand;
            _setUp = setUp;
        }

        protected override IAsyncCommand ExitCommand => _exitCommand(ViewModel);

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContent(_layout, SinglePaymentInAppCommonStrings.PageTitle);
            FindViewById<TChildView>(Resource.Id.childView).SetUp(_setUp(ViewModel), BindingBuilder);
        }
    }

    /// <summary>The funds a Unisure customer chose for a one-off payment, and each one's share.</summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class SinglePaymentInAppFundAllocationUnisureChooseYourOwnView
        : SinglePaymentInAppChildView<SinglePaymentInAppFundAllocationUnisureChooseYourOwnViewModel, SinglePaymentFundAllocationUnisureChooseYourOwnChildView, ISinglePaymentFundAllocationUnisureChooseYourOwnChildViewModel>
    {
        public SinglePaymentInAppFundAllocationUnisureChooseYourOwnView()
            : base(Resource.Layout.single_payment_in_app_fund_allocation_unisure_choose_your_own_view, viewModel => viewModel.ExitCommand, viewModel => { viewModel.SetUp(); return viewModel.ChildViewModel; })
        {
        }
    }

    /// <summary>A Unisure one-off payment going to the pension's managed fund.</summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light")]
    public class SinglePaymentInAppFundAllocationUnisureManagedView
        : SinglePaymentInAppChildView<SinglePaymentInAppFundAllocationUnisureManagedViewModel, SinglePaymentFundAllocationUnisureManagedChildView, ISinglePaymentFundAllocationUnisureManagedChildViewModel>
    {
        public SinglePaymentInAppFundAllocationUnisureManagedView()
            : base(Resource.Layout.single_payment_in_app_fund_allocation_unisure_managed_view, viewModel => viewModel.ExitCommand, viewModel => { viewModel.SetUp(); return viewModel.ChildViewModel; })
        {
        }
    }

    /// <summary>
    /// Where a one-off payment goes, as a plain list of the view model's elements (drawn again
    /// each time the screen shows, when the view model sets them up), with the payment screens'
    /// cancel menu.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class SinglePaymentInAppFundAllocationView : SinglePaymentInAppView<SinglePaymentInAppFundAllocationViewModel>
    {
        private ElementBasedAdapter _adapter;

        protected override IAsyncCommand ExitCommand => ViewModel.ExitCommand;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            _adapter = SetElementList(SinglePaymentInAppCommonStrings.PageTitle);
        }

        protected override void OnResume()
        {
            base.OnResume();
            var elements = new List<ElementViewModel> { ViewModel.ProgressIndicatorViewModel, ViewModel.HeaderImageViewModel, ViewModel.HeaderViewModel, ViewModel.AllocationPreferenceViewModel, ViewModel.FundAllocationViewModel };
            elements.AddRange(ViewModel.FundAllocationElements ?? new List<ElementExpandableViewModel>());
            elements.AddRange(new ElementViewModel[] { ViewModel.AllocationInformationViewModel, ViewModel.ChangeApproachViewModel, ViewModel.DisclaimerViewModel, ViewModel.NextActionViewModel, ViewModel.NeedHelpActionViewModel });
            _adapter.UpdateData(elements.Where(e => e != null).ToList());
        }
    }

    /// <summary>
    /// Each fund's share of a one-off payment, as a plain list of the view model's fields, what is
    /// left to allocate and the confirm button; the cancel menu leaves the split as it was.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/Theme.Primary.Light.LightActionBar")]
    public class SinglePaymentInAppEditFundAllocationView : SinglePaymentInAppView<SinglePaymentInAppEditFundAllocationViewModel>
    {
        protected override IAsyncCommand ExitCommand => ViewModel.ExitCommand;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var adapter = SetElementList(SinglePaymentInAppEditFundAllocationStrings.Title);
            ViewModel.Setup();
            adapter.UpdateData(new List<ElementViewModel>(ViewModel.FundViewModels) { ViewModel.PercentageToAllocateViewModel, ViewModel.ConfirmActionViewModel });
            ViewModel.PropertyChanged += (sender, e) => adapter.NotifyDataSetChanged();
        }
    }
}
