/*
 * Hands an element operation an updater for its elements and a callback that refreshes them.
 */
using System;
using Bellalin.Mobile.ViewModels.Mvx.Dynamic;

namespace Bellalin.Mobile.ViewModels.Operations.Elements
{
    public class ElementViewModelOperationModel
    {
        public IElementUpdater ElementUpdater { get; set; }

        public Action RefreshElements { get; set; }
    }
}
