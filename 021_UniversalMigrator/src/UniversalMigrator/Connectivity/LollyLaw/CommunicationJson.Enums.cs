/*
 * Enumerations for a communication's delivery mode and status. Each status member has an explicit
 * lowercase JSON name. No mode member has one, so its JSON text depends on the naming policy of
 * the string enum converter that reads it.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LollyLaw;

public enum CommunicationJsonMode
{
	/// <summary>
	/// Unknown is zero, so an unset mode reads as Unknown.
	/// </summary>
	Unknown ,
	Inbound ,
	Auto,
	Auto_Schedule ,
	Instant,
	Schedule,
	Scheduled ,
}

public enum CommunicationJsonStatus
{
	Unknown,
	[JsonStringEnumMemberName(@"received")] Received,
	[JsonStringEnumMemberName(@"delivered")] Delivered,
	[JsonStringEnumMemberName(@"undelivered")] Undelivered,
	[JsonStringEnumMemberName(@"queued")] Queued,
	[JsonStringEnumMemberName(@"sent")] Sent,
	[JsonStringEnumMemberName(@"accepted")] Accepted,
	[JsonStringEnumMemberName(@"failed")] Failed,
}
