using System;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Obvano
{
    public record PracticeAreaJson : JsonBase<string>
    {
        /// <summary>
        /// Name of the practice area
        /// </summary>
        public string? Name { get; init; }

        /// <summary>
        /// Creation date of the practice area in milliseconds since epoch
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
        public DateTimeOffset? Created { get; init; }

        /// <summary>
        /// Last modification date of the practice area YYYY-MM-DD
        /// </summary>
        public DateOnly? Modified { get; init; }

        /// <summary>
        /// The debugger summary shows only the name and creation time, so Modified never appears
        /// there.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(this.Name)
                .Postfix.Add(this.Created);

        /// <summary>
        /// Returning true tells a derived record that members were written and it must add a
        /// separator before its own.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Name = ");
            builder.Append(this.Name);
            builder.Append(", Created = ");
            // A null Created or Modified prints as an empty value rather than throwing.
            builder.Append(this.Created.ToString());
            builder.Append(", Modified = ");
            builder.Append(this.Modified.ToString());
            return true;
        }
    }
}
