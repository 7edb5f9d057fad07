/*
 * The outcome of a MyDrive activation response, either Success or Failed. Success comes first, so
 * it is the default value.
 */
namespace SolsaVia.Core.ViewModels.MyDrive.Activation
{
    public enum MyDriveActivationResponseResult
    {
        Success,
        Failed
    }
}
