/*
 * Contract for the paperless-preferences content. The caller sets ContainingViewModel, awaits
 * Initialize with the model, binds Elements, the two save flags and the save command, and disposes
 * the operation when it is done with it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.Application.Support.Async.Command;
using Bellalin.Mobile.Presentation.Elements;
using Bellalin.Mobile.ViewModels.Mvx;

namespace Bellalin.Mobile.ViewModels.Operations.Preferences
{
    public interface IPaperlessPreferencesOperation : IDisposable
    {
        IBaseViewModel ContainingViewModel { get; set; }

        IList<ElementViewModel> Elements { get; }

        bool IsSaveEnabled { get; }

        bool IsSaveVisible { get; }

        IAsyncCommand SavePreferencesCommand { get; }

        Task Initialize(PaperlessPreferencesOperationModel model);
    }
}
