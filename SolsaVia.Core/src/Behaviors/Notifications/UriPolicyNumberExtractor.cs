using System.Text.RegularExpressions;

namespace SolsaVia.Core.Behaviors.Notifications
{
    public static class UriPolicyNumberExtractor
    {
        private const string PolicyDetailsRegex = @"^solsavia:\/\/app\/policy\/([A-Za-z_=\-\d]+)$";

        public static string ExtractPolicyNumber(string uri)
        {
            string policyNumber = null;
            // A null URI is matched as empty, so it yields null rather than throwing.
            var matches = Regex.Matches(uri ?? string.Empty, PolicyDetailsRegex);
            if (matches.Count > 0 && matches[0].Groups.Count > 1)
            {
                policyNumber = matches[0].Groups[1].Value;
            }

            // Returns null when the URI does not match, never an empty string.
            return policyNumber;
        }
    }
}
