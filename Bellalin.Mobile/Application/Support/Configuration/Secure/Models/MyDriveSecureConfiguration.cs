namespace Bellalin.Mobile.Application.Support.Configuration.Secure.Models
{
    /// <summary>
    /// MyDrive (telematics) settings kept out of the shared configuration; what it holds is read by
    /// the MyDrive activation.
    /// </summary>
    public class MyDriveSecureConfiguration
    {
    }
}
