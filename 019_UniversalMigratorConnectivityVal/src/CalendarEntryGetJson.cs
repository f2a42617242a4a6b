using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// Description of an appointment returned from Valravik server
    /// </summary>
	public record CalendarEntryGetJson : JsonRecord<string>
	{
        /// <summary>
        /// Title of the meeting
        /// </summary>
        public string Subject
        { 
            get; init;
        }

        /// <summary>
        /// Reference to the case (could be null - e.g. for company events)
        /// </summary>
        public JsonRecord<string> Case
        {
            get; init;
        }

        /// <summary>
        /// Start of the appointment, UTC time
        /// </summary>
        public DateTime BeginDateUtc
        { 
            get; init;
        }

        /// <summary>
        /// End of the appointment, UTC time
        /// </summary>
        public DateTime EndDateUtc
        {
            get; init;
        }

        /// <summary>
        /// Details of the appointment
        /// </summary>
        public string Note
        { 
            get; init;
        }

        #region Format

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The base builder is extended rather than replaced, so whatever the base record shows
			// stays first and the subject is appended after it.
			return base.GetDebuggerDisplayBuilder(Builder)
										.Data.Add(Subject);
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			var x = new System.Text.StringBuilder();
			x.Append(nameof(CalendarEntryGetJson));
			x.Append(" { ");
			// PrintMembers reports whether anything was written, so the trailing space only
			// appears when the braces hold members.
			if (PrintMembers(x))
				x.Append(' ');
			x.Append('}');
			return x.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// The separator is written only when the base printed something, which keeps the
			// output free of a leading comma.
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append($"{nameof(Subject)} = ").Append(Subject); builder.Append(", ");
			// Case may be null for entries without a case; StringBuilder.Append of null writes
			// nothing, so the field shows as empty.
			builder.Append($"{nameof(Case)} = ").Append(Case); builder.Append(", ");
			builder.Append($"{nameof(BeginDateUtc)} = ").Append(BeginDateUtc); builder.Append(", ");
			builder.Append($"{nameof(EndDateUtc)} = ").Append(EndDateUtc); builder.Append(", ");
			builder.Append($"{nameof(Note)} = ").Append(Note);
			return true;
		}

		#endregion

	}
}
