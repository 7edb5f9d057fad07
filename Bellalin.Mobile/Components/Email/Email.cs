/*
 * An immutable list of e-mail recipients, made only through the nested Builder because the
 * constructor is private. The Builder drops null, empty and whitespace-only entries, so { "a@b", "
 * ", null } gives one recipient; an empty list is allowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bellalin.Mobile.Components.Email
{
    public class Email
    {
        private Email(IReadOnlyList<string> recipients)
        {
            Recipients = recipients;
        }

        public IReadOnlyList<string> Recipients { get; }

        public class Builder
        {
            private readonly List<string> _recipients;

            public Builder(IEnumerable<string> recipients)
            {
                if (recipients == null) throw new ArgumentNullException(nameof(recipients));
                _recipients = recipients.Where(r => !string.IsNullOrWhiteSpace(r)).ToList();
            }

            public Email Build() => new Email(_recipients.AsReadOnly());
        }
    }
}
