/*
 * Holds a report returned as JSON, with its data text, name and size, and controls how it appears
 * in the debugger and in ToString.
 */
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Obvano
{
    public record ReportJson : JsonRecord
    {
        public string? Data { get; init; }

        public string? Name { get; init; }

        public long? Size { get; init; }

        /// <summary>
        /// Adds only the name to the base debugger display, so Data and Size stay out of that view.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Name);

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Data = ");
            builder.Append(this.Data);
            builder.Append(", Name = ");
            builder.Append(this.Name);
            builder.Append(", Size = ");
            // A Size with no value prints as empty text.
            builder.Append(this.Size.ToString());
            return true;
        }
    }
}
