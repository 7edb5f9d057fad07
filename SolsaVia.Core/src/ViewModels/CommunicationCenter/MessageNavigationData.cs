/*
 * Carries the message id passed to the message detail view.
 */
using System.Diagnostics.CodeAnalysis;

namespace SolsaVia.Core.ViewModels.CommunicationCenter
{
    [ExcludeFromCodeCoverage]
    public class MessageNavigationData
    {
        public string MessageId { get; set; }
    }
}
