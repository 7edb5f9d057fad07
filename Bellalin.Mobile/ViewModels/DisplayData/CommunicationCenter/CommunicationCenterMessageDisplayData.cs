using System;
using System.Collections.Generic;
using Bellalin.Mobile.Application.Support.Async.Command;

namespace Bellalin.Mobile.ViewModels.DisplayData.CommunicationCenter
{
    /// <summary>
    /// One message of the message centre: header, body, icon, read state, status text and its
    /// actions (button text and command).
    /// </summary>
    public class CommunicationCenterMessageDisplayData : BaseTappableDisplayData
    {
        private bool _isRead;

        public string Header { get; set; }

        public string Body { get; set; }

        public string IconUrl { get; set; }

        public string Status { get; set; }

        public IList<Tuple<string, IAsyncCommand>> CallToActions { get; set; } = new List<Tuple<string, IAsyncCommand>>();

        public bool IsRead
        {
            get => _isRead;
            set => SetProperty(ref _isRead, value);
        }

        /// <summary>
        /// Set on the last message of a list so the view can style its row.
        /// </summary>
        public bool IsLastItem { get; set; }
    }
}
