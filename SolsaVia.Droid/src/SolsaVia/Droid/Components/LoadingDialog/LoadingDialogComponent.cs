/*
 * Shows and hides one loading dialog fragment, found by a fixed tag in the fragment manager of
 * whichever activity MvvmCross reports as the current top activity.
 */
using System;
using Android.App;
using SolsaVia.Core.Components.LoadingDialog;
using SolsaVia.Droid.Views.Fragments;
using Bellalin.Mobile.Application.Support.Injection.Container;
using MvvmCross.Platforms.Android;

namespace SolsaVia.Droid.Components.LoadingDialog
{
	public class LoadingDialogComponent
	{
		private const string FragmentTag = "LoadingDialogFragment";
		
		public void ShowDialog(string message)
		{
			var fragmentManager = GetFragmentManager();

			// Flushes pending transactions first so a just-shown or just-dismissed fragment is seen by tag.
			fragmentManager.ExecutePendingTransactions();

			// An existing fragment is reused and its text updated even when it is already showing,
			// so a second call only changes the message.
			var dialog = GetDialogFragment() ?? new LoadingDialogFragment();
			dialog.Text = message;
			
		
			if (!IsDialogVisible(dialog))
			{
				dialog.Show(fragmentManager, FragmentTag);
			}

		}

		public void HideDialog(Action completionAction = null)
		{
			var fragmentManager = GetFragmentManager();
       
			fragmentManager.ExecutePendingTransactions();

			var dialog = GetDialogFragment();
        
			if (IsDialogVisible(dialog))
			{
				// Allowing state loss avoids an exception if the activity has already saved its
				// state; the completion action runs only when a visible dialog was dismissed.
				dialog.DismissAllowingStateLoss();
				
				completionAction?.Invoke();
			}
		}

		private bool IsDialogVisible(LoadingDialogFragment fragment)
		{
			return fragment?.Dialog != null && fragment.Dialog.IsShowing;
		}

		private FragmentManager GetFragmentManager()
		{
			var currentTopActivity = AppContainerProxy.Instance.GetInstance<IMvxAndroidCurrentTopActivity>();
			return currentTopActivity.Activity.FragmentManager;
		}

		private LoadingDialogFragment GetDialogFragment()
		{
			return GetFragmentManager().FindFragmentByTag<LoadingDialogFragment>(FragmentTag);
		}
	}
}
