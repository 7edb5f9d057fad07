using Bellalin.Mobile.Application.Support.Async.Command;

namespace SolsaVia.Core.Commands.Products.Insurance
{
    /// <summary>
    /// Creates the command that opens the web management journey for this product type.
    /// </summary>
    public interface ICanaryDisplayDataCommandCreator
    {
        /// <summary>
        ///     Creates and returns an Async command to generate a web management journey.
        /// </summary>
        /// <returns>The Async Command.</returns>
        IAsyncCommand CreateWebManagementCommand(string analyticsTag);
    }
}
