/*
 * A record that carries only its base's data and adds its own name to ToString and to the equality
 * contract; the other overrides forward to the base.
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
    public record RecordTypeJson : SalesForceBase.Json.RecordTypeJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("RecordTypeJson");
            text.Append(" { ");
            // Gives "RecordTypeJson { <members> }" when the base printed members and
            // "RecordTypeJson { }" when it did not.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(RecordTypeJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// There is nothing beyond the base to compare, so this delegates entirely.
        /// </summary>
        public virtual bool Equals(RecordTypeJson? other) => base.Equals(other);

        protected RecordTypeJson(RecordTypeJson original) : base(original)
        {
        }

        public RecordTypeJson()
        {
        }
    }
}
