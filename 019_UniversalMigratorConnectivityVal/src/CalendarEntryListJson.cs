using System;
using System.Text.Json;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// Description of a calendar appointment
    /// </summary>
	public record CalendarEntryListJson : JsonRecord<string>
	{
        /// <summary>
        /// Subject of the appointment
        /// </summary>
        public string Subject 
        { 
            get; init;
        }

        /// <summary>
        /// Identification of the calendar is Valravik associated with the appointment
        /// </summary>
        public string Location 
        { 
            get; init;
        }

        /// <summary>
        /// Title/code for the type of the entry
        /// </summary>
        public string AppointmentType
        { 
            get; init;
        }

        /// <summary>
        /// Number of the associated Case (if applicable)
        /// </summary>
        public long? CaseNumber
        {
            get; init;
        }

        /// <summary>
        /// Millisecond-precision UTC date of the start of the appointment
        /// </summary>
        public DateTime BeginDateUtc
        { 
            get; init;
        }

        /// <summary>
        /// Millisecond-precision UTC date of the end of the appointment
        /// </summary>
        public DateTime EndDateUtc
        { 
            get; init;
        }

        /// <summary>
        /// Whether the entry should be hidden from sharing
        /// </summary>
        public bool Private
        {
            get; init;
        }

        /// <summary>
        /// Whether the entry is from an external source
        /// </summary>
        public bool IsOutlookEvent
        { 
            get; init;
        }

        /// <summary>
        /// An external Outlook event code, if IsOutlookEvent == true
        /// </summary>
        public string ICalUId
        { 
            get; init;
        }

        /// <summary>
        /// A code for an Exchange Web Services (EWS) entry, if IsOutlookEvent == true
        /// </summary>
        public string OutlookEventId
        { 
            get; init;
        }

        /// <summary>
        /// E-mail identifier
        /// </summary>
        public string UserEmail
        {
            get; init;
        }

        /// <summary>
        /// References to the StaffMembers that the appointment is for
        /// </summary>
        public ImmutableArray<string>? StaffIds 
        {
            get; init; 
        }

        /// <summary>
        /// Whether the appointment lasts the full day
        /// </summary>
        public bool AllDayEvent
        {
            get; init;
        }

        #region Format

        /// <inheritdoc/>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// The debugger view shows only the subject on top of the base data, keeping it short
			// next to the full ToString output.
			return base.GetDebuggerDisplayBuilder(Builder)
										.Data.Add(Subject);
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			var x = new System.Text.StringBuilder();
			x.Append(nameof(CalendarEntryListJson));
			x.Append(" { ");
			// The space before the closing brace is added only when members were printed, matching
			// the layout of the other records.
			if (PrintMembers(x))
				x.Append(' ');
			x.Append('}');
			return x.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(System.Text.StringBuilder builder)
		{
			// Base members come first and the comma is added only if the base wrote any, so the
			// output never starts with a separator.
			if (base.PrintMembers(builder))
				builder.Append(", ");
			builder.Append($"{nameof(Subject)} = ").Append(Subject); builder.Append(", ");
			builder.Append($"{nameof(Location)} = ").Append(Location); builder.Append(", ");
			builder.Append($"{nameof(AppointmentType)} = ").Append(AppointmentType); builder.Append(", ");
			// CaseNumber is nullable; a missing case number appends nothing and leaves an empty
			// value after the equals sign.
			builder.Append($"{nameof(CaseNumber)} = ").Append(CaseNumber); builder.Append(", ");
			builder.Append($"{nameof(BeginDateUtc)} = ").Append(BeginDateUtc); builder.Append(", ");
			builder.Append($"{nameof(EndDateUtc)} = ").Append(EndDateUtc); builder.Append(", ");
			builder.Append($"{nameof(Private)} = ").Append(Private); builder.Append(", ");
			builder.Append($"{nameof(IsOutlookEvent)} = ").Append(IsOutlookEvent); builder.Append(", ");
			builder.Append($"{nameof(ICalUId)} = ").Append(ICalUId); builder.Append(", ");
			builder.Append($"{nameof(OutlookEventId)} = ").Append(OutlookEventId); builder.Append(", ");
			builder.Append($"{nameof(UserEmail)} = ").Append(UserEmail); builder.Append(", ");
			// StaffIds is a nullable ImmutableArray, so this appends the type name of the array
			// rather than the staff ids; a null value appends nothing.
			builder.Append($"{nameof(StaffIds)} = ").Append(StaffIds); builder.Append(", ");
			// The last member has no trailing separator; a new field added after it must put the
			// comma back on this line.
			builder.Append($"{nameof(AllDayEvent)} = ").Append(AllDayEvent);
			return true;
		}

		#endregion
		
	}
}
