/*
 * Immutable records for a matter, with company and creator ids, an active flag, creation time,
 * tags typed as the base record, and a nested event. The event holds a name, dates, budget,
 * guests, location, source, type and last activity.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Honeybook
{
	public record MatterJson
		: JsonBase
	{
		public string Creator_Company_Id { get; init; }
		public bool? Active_State { get; init; }
		public MatterJsonEvent Event { get; init; }
		public string Creator_Id { get; init; }
		public DateTimeOffset? Created_At { get; init; }
		public ImmutableArray<JsonBase>? Tags { get; init; }

		/// <summary>
		/// Event may be null; the null-conditional then adds a null name instead of throwing.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Event?.Event_Name);
	}

	public record MatterJsonEvent
		: JsonBase
	{
		public string Event_Name { get; init; }
		public DateOnly? Event_Date { get; init; }
		public DateOnly? Event_End_Date { get; init; }
		/// <summary>
		/// Budget and guests are kept as strings, not parsed into numbers.
		/// </summary>
		public string Event_Budget { get; init; }
		public string Event_Guests { get; init; }
		public string Event_Location { get; init; }
		public string Event_Details { get; init; }
		public string Event_Source { get; init; }
		public DateTimeOffset? Last_Activity_Date { get; init; }
		public string Event_Type { get; init; }
		public string Lead_Source { get; init; }

		/// <summary>
		/// Shows the event name as data and its date as a postfix.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Event_Name).Postfix.Add(Event_Date);
	}
}
