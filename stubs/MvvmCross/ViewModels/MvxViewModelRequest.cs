// Stand-in of MvvmCross (small working replacement): only the members the app and the framework call.
using System;
using System.Collections.Generic;

namespace MvvmCross.ViewModels
{
    /// <summary>String key/value data that goes with a navigation to the presenter (how to show the view).</summary>
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
    }

    public class MvxBundle : IMvxBundle
    {
        public MvxBundle(IDictionary<string, string> data = null)
        {
            Data = data ?? new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }
    }

    /// <summary>What navigation hands to the presenter: the view model type and the presentation values.</summary>
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType, IDictionary<string, string> presentationValues = null)
        {
            ViewModelType = viewModelType ?? throw new ArgumentNullException(nameof(viewModelType));
            PresentationValues = presentationValues ?? new Dictionary<string, string>();
        }

        public Type ViewModelType { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }
    }

    /// <summary>A request carrying the view model that navigation has already built and prepared.</summary>
    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance, IDictionary<string, string> presentationValues = null)
            : base(viewModelInstance?.GetType(), presentationValues)
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; set; }
    }
}
