/*
 * Paperless choices for each document type; the list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Bellalin.Mobile.Models.Communication
{
    public class CommunicationPreferences
    {
        public IList<CommunicationPreference> PaperlessPolicyDocuments { get; set; } = new List<CommunicationPreference>();
    }
}
