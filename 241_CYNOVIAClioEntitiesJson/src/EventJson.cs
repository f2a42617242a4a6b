/*
 * Pairs a TJson record with an optional array of its event occurrences; the debugger display shows
 * the record as data and a postfix count of Events.
 */
using System.Collections.Immutable;
using System.Text.Json;

using CYNOVIA.Clio.API.V8;

namespace CYNOVIA.Clio.Entities.Json;

public record EventJson<TJson> : JsonRecord
{
		public TJson? Record { get; init; }
		public ImmutableArray<EventOccuranceJson>? Events { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Record)
				.Postfix.AddCount(Events, "Events");
		}
}
