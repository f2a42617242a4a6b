using System.Text.Json;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Valravik
{
    /// <summary>
    /// JSON response to a request to search for calendar appointments on behalf on a particular 
    /// company staff member
    /// </summary>
	internal record CalendarEntryListResponseJson
	{
        /// <summary>
        /// Dictionary of search results
        /// </summary>
        public ImmutableDictionary<string, ImmutableArray<CalendarEntryListJson>?> Appointments
        {
            // Values are nullable arrays, so a key can be present with no list; callers must check
            // each value as well as the key.
            get; init;
        }

        /// <summary>
        /// Whether there was a communication error
        /// </summary>
        public bool ConnectError
        {
            get; init;
        }
        #region Format

        /// <inheritdoc/>
        public override string ToString()
		{
			var x = new System.Text.StringBuilder();
			x.Append(nameof(CalendarEntryListResponseJson));
			x.Append(" { ");
			// The trailing space is written only when PrintMembers reports output, which keeps the
			// braces tight for an empty record.
			if (PrintMembers(x))
				x.Append(' ');
			x.Append('}');
			return x.ToString();
		}

		/// <inheritdoc/>
		protected virtual bool PrintMembers(System.Text.StringBuilder builder)
		{
			// Appointments nests records whose own printing can recurse deeply; this call throws
			// InsufficientExecutionStackException instead of crashing on stack overflow.
			System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			// A dictionary appends its type name, not its entries, so individual appointments do
			// not appear in this text.
			builder.Append($"{nameof(Appointments)} = ").Append(Appointments); builder.Append(", ");
			builder.Append($"{nameof(ConnectError)} = ").Append(ConnectError);
			return true;
		}

		#endregion

	}
}
