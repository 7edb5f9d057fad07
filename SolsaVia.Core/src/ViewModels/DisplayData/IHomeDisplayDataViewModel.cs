/*
 * Exposes a display data section collection and an async Initialize that takes a listener and
 * section factories. Because it is IDisposable, its owner needs to dispose it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Bellalin.Mobile.ViewModels.DisplayData;
using Bellalin.Mobile.ViewModels.DisplayData.Section;

namespace SolsaVia.Core.ViewModels.DisplayData
{
    public interface IHomeDisplayDataViewModel : IDisposable
    {
        IDisplayDataSectionCollection DisplayDataSectionCollection { get; }

        Task Initialize(IDisplayDataSectionCollectionListener listener, IList<IDisplaySectionFactory> sectionFactories);
    }
}
