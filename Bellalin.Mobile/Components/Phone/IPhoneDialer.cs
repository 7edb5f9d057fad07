namespace Bellalin.Mobile.Components.Phone
{
    /// <summary>
    /// Opens the device's dialler with the number filled in.
    /// </summary>
    public interface IPhoneDialer
    {
        void DialNumber(string phoneNumber);
    }
}
