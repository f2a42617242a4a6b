using System.Collections.Generic;
using UniversalMigrator.Common.Cvent.Agents;
using UniversalMigrator.Connectivity.Cvent;

#nullable enable

namespace UniversalMigrator.Extract.Cvent.Agents
{
	/// <summary>
	/// The attendees of the default client's event by id, read page by page through the attendee
	/// search; empty when no client signed in.
	/// </summary>
	class AttendeeApiCache : AsyncDictionary<string, AttendeeJson>
	{
		public required ApiClientInfoResults ApiClients { protected get; init; }

		protected override IAsyncEnumerable<AttendeeJson> GetValuesAsync() =>
			ApiClients.DefaultClient?.Contact.GetQuery() ?? AsyncEnumerable.Empty<AttendeeJson>();
	}
}
