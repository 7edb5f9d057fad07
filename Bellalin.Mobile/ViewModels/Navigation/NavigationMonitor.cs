/*
 * Holds the open view models in one list guarded by one lock, newest last, so Current and FindLast
 * read from the end of the list. Reads return a copy or a single item taken under the lock.
 * NavigationChanged is raised after the lock is released, so handlers can call back into the
 * monitor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;

namespace Bellalin.Mobile.ViewModels.Navigation
{
    public class NavigationMonitor : INavigationMonitor
    {
        private readonly object _lock = new object();
        private readonly List<IMvxViewModel> _openViewModels = new List<IMvxViewModel>();

        public event EventHandler NavigationChanged;

        public IReadOnlyList<IMvxViewModel> OpenViewModels
        {
            get
            {
                lock (_lock)
                {
                    return _openViewModels.ToList();
                }
            }
        }

        public IMvxViewModel Current
        {
            get
            {
                lock (_lock)
                {
                    return _openViewModels.LastOrDefault();
                }
            }
        }

        /// <summary>
        /// Opening a view model that is already open moves it to the top.
        /// </summary>
        public void Opened(IMvxViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }

            lock (_lock)
            {
                // Remove followed by Add keeps each view model in the list at most once and moves
                // a reopened one to the top: [A, B] followed by Opened(A) gives [B, A].
                _openViewModels.Remove(viewModel);
                _openViewModels.Add(viewModel);
            }

            NavigationChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Closed(IMvxViewModel viewModel)
        {
            bool removed;

            lock (_lock)
            {
                // Closing a null or unknown view model changes nothing and raises no event.
                removed = viewModel != null && _openViewModels.Remove(viewModel);
            }

            if (removed)
            {
                NavigationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void ClearAll()
        {
            lock (_lock)
            {
                _openViewModels.Clear();
            }

            // The event is raised even when the list was already empty.
            NavigationChanged?.Invoke(this, EventArgs.Empty);
        }

        public IMvxViewModel FindLast(Type viewModelType)
        {
            lock (_lock)
            {
                // The match is on the exact runtime type, so a subclass of viewModelType is not
                // found.
                return _openViewModels.LastOrDefault(viewModel => viewModel.GetType() == viewModelType);
            }
        }

        public bool IsOpen(IMvxViewModel viewModel)
        {
            lock (_lock)
            {
                return _openViewModels.Contains(viewModel);
            }
        }
    }
}
