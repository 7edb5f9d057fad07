using System;

namespace Bellalin.Mobile.Services.Account
{
    /// <summary>A device the account signed in on, as api/devices lists it.</summary>
    public class RegisteredDevice
    {
        public string DeviceId { get; set; }

        public string DeviceName { get; set; }

        public DateTime? LastUsed { get; set; }

        public bool IsCurrentDevice { get; set; }
    }
}
