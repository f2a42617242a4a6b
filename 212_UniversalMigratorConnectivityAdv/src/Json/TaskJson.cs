/*
 * A record with no members of its own over its base; its ToString and equality contract use the
 * TaskJson name, and the rest is handed to the base.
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
    public record TaskJson : SalesForceBase.Json.TaskJsonBase
    {
        public override string ToString()
        {
            var text = new StringBuilder();
            text.Append("TaskJson");
            text.Append(" { ");
            // The extra space is only needed when members were printed before the closing brace.
            if(this.PrintMembers(text))
                text.Append(" ");
            text.Append("}");

            return text.ToString();
        }

        protected override System.Type EqualityContract => typeof(TaskJson);
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
        public override int GetHashCode() => base.GetHashCode();

        public virtual bool Equals(TaskJson? other) => base.Equals(other);

        /// <summary>
        /// All state is held in the base, so the copy needs no body.
        /// </summary>
        protected TaskJson(TaskJson original) : base(original)
        {
        }

        public TaskJson()
        {
        }
    }
}
