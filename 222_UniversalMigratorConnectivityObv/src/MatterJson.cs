/*
 * Describes a matter read from JSON, with init-only nullable fields. The creation time arrives as
 * Unix milliseconds and the attached converter turns it into a DateTimeOffset. The PrintMembers
 * override supplies the record's ToString text, writing the base members first and then each field
 * in declaration order.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Obvano
{
    public record MatterJson : JsonBase<string>
    {
        public string? Client { get; init; }

        public string? Name { get; init; }

        public string? Description { get; init; }

        public long? ReferenceId { get; init; }

        public PracticeAreaJson? MatterClass { get; init; }

        /// <summary>
        /// Creation date of the matter in milliseconds since epoch
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
        public DateTimeOffset? Created { get; init; }

        /// <summary>
        /// Last modification date of the matter YYYY-MM-DD
        /// </summary>
        public DateOnly? Modified { get; init; }

        /// <summary>
        /// Returns true so that a derived record adds its own separator. The ", " after the base
        /// output is added only when the base reports that it wrote something.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Client = ");
            builder.Append(this.Client);
            builder.Append(", Name = ");
            builder.Append(this.Name);
            builder.Append(", Description = ");
            builder.Append(this.Description);
            builder.Append(", ReferenceId = ");
            // A nullable with no value prints as empty text, so a missing id shows as "ReferenceId
            // = " with nothing after it.
            builder.Append(this.ReferenceId.ToString());
            builder.Append(", MatterClass = ");
            // The nested practice area record prints through its own ToString.
            builder.Append(this.MatterClass);
            builder.Append(", Created = ");
            builder.Append(this.Created.ToString());
            builder.Append(", Modified = ");
            builder.Append(this.Modified.ToString());
            return true;
        }
    }
}
