/*
 * Immutable records for an event linked to a matter id, with an optional list of dated entries.
 * Each entry carries labels, start and end dates and times, and a location.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Honeybook
{
	public record EventJson
		: JsonBase
	{
		public string Matter_Id { get; init; }
		/// <summary>
		/// Nullable, so a missing list (null) stays distinct from an empty array.
		/// </summary>
		public ImmutableArray<Project_Date>? Project_Dates { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);
	}

	public record Project_Date
		: JsonBase
	{
		public string Date_Label { get; init; }
		/// <summary>
		/// Dates and times are separate nullable parts, so any of them may be absent on its own.
		/// </summary>
		public DateOnly? Event_Date { get; init; }
		public DateOnly? Event_End_Date { get; init; }
		public TimeOnly? Event_Time_Start { get; init; }
		public TimeOnly? Event_Time_End { get; init; }
		public string Location { get; init; }
		public string Location_Label { get; init; }

		/// <summary>
		/// Adds nothing of its own to the base display.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);
	}
}
