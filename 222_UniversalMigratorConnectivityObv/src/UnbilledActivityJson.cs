using System;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Obvano
{
    public record UnbilledActivityJson : JsonBase<string>
    {
        /// <summary>
        /// User containing the information of the user with holds the document. 
        /// </summary>                
        public IdReferenceJson<string, UserJson>? User { get; init; }

        /// <summary>
        /// Client containing the information of the client with holds the document.  
        /// </summary>
        public IdReferenceJson<string, ContactJson>? Client { get; init; }

        /// <summary>
        /// Matters containing the information of the matter with holds the document.  
        /// </summary>
        public IdReferenceJson<string, MatterJson>? Matters { get; init; }

        /// <summary>
        /// Date in yyyy-MM-dd format containing the date the activity time entry is to be performed.
        /// </summary>
        public DateOnly? Activity { get; init; }

        /// <summary>
        /// Types of time entry: EMAIL, FAX, MEETING, PHONE, TIME, EXPENSE, LETTER, DOCUMENT
        /// </summary>
        public UnbilledActivityJsonType? Types { get; init; }

        /// <summary>
        /// The hours billed on a TIME bill type.
        /// </summary>
        public double? Hours { get; init; }

        /// <summary>
        /// The rate billed on a TIME bill type.
        /// </summary>
        public decimal? Rate { get; init; }

        /// <summary>
        /// The total amount of the unbilled time entry for the non-open ended time entries OR the amount of the unbilled time entry if it is an open ended time entry.
        /// </summary>
        public decimal? Total { get; init; }

        /// <summary>
        /// Description for the unbilled activity entry. 
        /// </summary>
        public string? Description { get; init; }

        /// <summary>
        /// Creation date of the unbilled activity entry in milliseconds since epoch
        /// </summary>
        [JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
        public DateTimeOffset? Created { get; init; }

        /// <summary>
        /// Entry number created by the system.
        /// </summary>
        public long? EntryNumber { get; init; }

        /// <summary>
        /// Each field is appended in declaration order after the base members, and a null field
        /// leaves its label with an empty value.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("User = ");
            // User, Client and Matters are references, so their own ToString text is nested here.
            builder.Append(this.User);
            builder.Append(", Client = ");
            builder.Append(this.Client);
            builder.Append(", Matters = ");
            builder.Append(this.Matters);
            builder.Append(", Activity = ");
            builder.Append(this.Activity.ToString());
            builder.Append(", Types = ");
            builder.Append(this.Types);
            builder.Append(", Hours = ");
            // Hours is a double while Rate and Total are decimals, so Hours may print with binary
            // rounding, such as 0.1 plus 0.2 showing as 0.30000000000000004.
            builder.Append(this.Hours.ToString());
            builder.Append(", Rate = ");
            builder.Append(this.Rate.ToString());
            builder.Append(", Total = ");
            // Total is read as given and is not recomputed from Hours times Rate.
            builder.Append(this.Total.ToString());
            builder.Append(", Description = ");
            builder.Append(this.Description);
            builder.Append(", Created = ");
            builder.Append(this.Created.ToString());
            builder.Append(", EntryNumber = ");
            builder.Append(this.EntryNumber.ToString());
            return true;
        }
    }

    public record UnbilledActivityJsonType : JsonRecord
    {
        public long Type { get; init; }

        public string? Name { get; init; }

        /// <summary>
        /// The numeric type is mapped through ActivityTypes.Parse just for the debugger view, while
        /// ToString prints the raw number.
        /// </summary>
        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(ActivityTypes.Parse(this.Type))
                .Data.Add(this.Name);

        protected override bool PrintMembers(StringBuilder builder)
        {
            // The base's return value decides whether a comma goes before Type, so the list reads
            // correctly whether or not the base wrote members.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Type = ");
            // Type is a non-nullable long, so it always prints a number, 0 when the value was
            // never set.
            builder.Append(this.Type.ToString());
            builder.Append(", Name = ");
            builder.Append(this.Name);
            return true;
        }
    }
}
