/*
 * Describes a calendar entry read from JSON, with its scheduling, meeting and contact fields and
 * any company notes it carries; both records append their Title to the debugger display.
 */
using System;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Honeybook
{
	public record CalendarJson : JsonBase
	{
		public string Title { get; init; }
		public string Type { get; init; }
		public string Timezone { get; init; }
		/// <summary>
		/// Unlike most fields here, start and end are non-nullable value types, so they cannot
		/// express an absent value.
		/// </summary>
		public DateTimeOffset Date_Time_Start { get; init; }
		public DateTimeOffset Date_Time_End { get; init; }
		public string Workspace_Id { get; init; }
		public string Event_Id { get; init; }
		public string Owner_Id { get; init; }
		public string Location { get; init; }
		/// <summary>
		/// Nullable so that a missing flag stays distinct from false.
		/// </summary>
		public bool? All_Day { get; init; }
		public string Calendly_Id { get; init; }
		public string Description { get; init; }
		public string Source { get; init; }
		public string Client_Id { get; init; }
		public string Video_Meeting_Link { get; init; }
		public string Video_Conference_Type { get; init; }
		public string Phone_Call_Number { get; init; }
		public string Comments { get; init; }
		public string Video_Meeting_Id { get; init; }
		public string Video_Meeting_Password { get; init; }
		public string Phone_Call_Caller { get; init; }
		public string Flow_Id { get; init; }
		public string Color { get; init; }
		public string Event_Name { get; init; }
		public string Client { get; init; }
		public string Contact_Id { get; init; }
		/// <summary>
		/// Nullable array, so a missing list can be null rather than an uninitialized default
		/// ImmutableArray.
		/// </summary>
		public ImmutableArray<Company_Note>? Company_Notes { get; init; }
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
			=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Title );
	}
	/// <summary>
	/// A note attached to a calendar entry, holding its source and title.
	/// </summary>
	public record Company_Note : JsonBase
	{
		public string Source { get; init; }
		public string Title { get; init; }
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
			=> base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Title );
	}
}
