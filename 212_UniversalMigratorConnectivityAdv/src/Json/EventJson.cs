/*
 * Adds nothing to its base but its own identity: ToString prints the name EventJson around the
 * base members, and EqualityContract reports this type.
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
    public record EventJson : SalesForceBase.Json.EventJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("EventJson");
            text.Append(" { ");
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(EventJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        /// <summary>
        /// The hash comes entirely from the base, which matches Equals comparing only base state.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(EventJson? other) => base.Equals(other);

        /// <summary>
        /// Invoked by with-expressions; the base constructor copies all existing state.
        /// </summary>
        protected EventJson(EventJson original) : base(original)
        {
        }

        public EventJson()
        {
        }
    }
}
