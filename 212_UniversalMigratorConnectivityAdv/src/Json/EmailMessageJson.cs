/*
 * A thin record over its base with no added fields; ToString builds "EmailMessageJson { ... }"
 * from the base's member list, and the remaining overrides hand off to the base.
 */
#nullable enable

using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

// ReSharper disable ConvertClosureToMethodGroup
// ReSharper disable StringLiteralTypo

namespace UniversalMigrator.Connectivity.Advologix.Json
{
    public record EmailMessageJson : SalesForceBase.Json.EmailMessageJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("EmailMessageJson");
            text.Append(" { ");
            // Skipping the space when the base printed nothing yields "EmailMessageJson { }"
            // rather than two spaces between the braces.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(EmailMessageJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Adds no comparison of its own, so the result is whatever base equality decides.
        /// </summary>
        public virtual bool Equals(EmailMessageJson? other) => base.Equals(other);

        protected EmailMessageJson(EmailMessageJson original) : base(original)
        {
        }

        public EmailMessageJson()
        {
        }
    }
}
