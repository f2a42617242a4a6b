/*
 * One event occurrence made of its EventType and timestamp; the debugger display shows the type
 * and an "Occurred @" text built from Time.
 */
using System.Text.Json;

using CYNOVIA.Clio.API.V8;

namespace CYNOVIA.Clio.Entities.Json;

public record EventOccuranceJson : JsonRecord
{
		public EventType Event_Type { get; init; }
		public DateTimeOffset Time { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(Event_Type)
				.Data.Add($"Occurred @ {Time}");
		}
}
