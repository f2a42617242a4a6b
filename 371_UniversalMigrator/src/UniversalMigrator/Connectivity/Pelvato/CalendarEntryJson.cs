/*
 * Holds one calendar entry as an immutable record. Each property's init accessor writes a readonly
 * field, so values are fixed after initialization. The debugger display adds the event type and
 * subject to the base display.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json.Serialization;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Pelvato
{
	#pragma warning disable CA1707

	/// <summary>
	/// Pelvato JSON: <c>CalendarEntry</c> .
	/// </summary>
	public record CalendarEntryJson : JsonRecord<string>, IEquatable<CalendarEntryJson>
	{
		/// <summary>
		/// These fields are written only through the init accessors below, and the generated record
		/// equality compares them one by one.
		/// </summary>
		readonly string accountId;
		readonly string matterId;
		readonly DateTime startTime;
		readonly DateTime endTime;
		readonly string subject;
		readonly long label;
		readonly string description;
		readonly string location;
		readonly bool allDay;
		readonly long eventType;
		/// <summary>
		/// Nullable, so a missing list (null) stays distinct from an empty one. Record equality on
		/// ImmutableArray compares the wrapped array by reference.
		/// </summary>
		readonly ImmutableArray<string>? resourceIds;
		readonly string resourceId;
		readonly DateTime lastUpdated;
		readonly bool isRemoved;
		readonly string typeName;
		public string AccountId { get => accountId; init => accountId = (value); }
		public string MatterId { get => matterId; init => matterId = (value); }
		public DateTime StartTime { get => startTime; init => startTime = (value); }
		public DateTime EndTime { get => endTime; init => endTime = (value); }
		public string Subject { get => subject; init => subject = (value); }
		public long Label { get => label; init => label = (value); }
		public string Description { get => description; init => description = (value); }
		public string Location { get => location; init => location = (value); }
		public bool AllDay { get => allDay; init => allDay = (value); }
		public long EventType { get => eventType; init => eventType = (value); }
		public ImmutableArray<string>? ResourceIds { get => resourceIds; init => resourceIds = (value); }
		public string ResourceId { get => resourceId; init => resourceId = (value); }
		public DateTime LastUpdated { get => lastUpdated; init => lastUpdated = (value); }
		public bool IsRemoved { get => isRemoved; init => isRemoved = (value); }
		public string __TypeName { get => typeName; init => typeName = (value); }

		/// <summary>
		/// Starts from the base display, then appends EventType to its Type section and Subject to
		/// its Data section, returning the end of that chain.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return
				base.GetDebuggerDisplayBuilder(Builder).
				Type.Add(EventType).
				Data.Add(Subject);
		}


		/// <summary>
		/// Initializes a new instance of the <see cref = "CalendarEntryJson" /> class.
		/// </summary>
		public CalendarEntryJson()
		{
		}

	}
}
