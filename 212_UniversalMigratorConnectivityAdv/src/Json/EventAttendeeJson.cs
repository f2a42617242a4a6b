/*
 * A record over its base with no extra data; its ToString and equality contract carry the name
 * EventAttendeeJson, while hashing, equality, printing and copying defer to the base.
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
    public record EventAttendeeJson : SalesForceBase.Json.EventAttendeeJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("EventAttendeeJson");
            text.Append(" { ");
            // The space keeps "}" apart from the last base member; with no base members, the
            // single space from " { " is all that separates the braces.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(EventAttendeeJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(EventAttendeeJson? other) => base.Equals(other);

        protected EventAttendeeJson(EventAttendeeJson original) : base(original)
        {
        }

        public EventAttendeeJson()
        {
        }
    }
}
