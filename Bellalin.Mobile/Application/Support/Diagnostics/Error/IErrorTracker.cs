using System;
using System.Collections.Generic;

namespace Bellalin.Mobile.Application.Support.Diagnostics.Error
{
    public interface IErrorTracker
    {
        void TrackError(Exception exception);

        // additionalData: context reported with the error; may be null.
        void TrackError(Exception exception, IDictionary<string, string> additionalData);
    }
}
