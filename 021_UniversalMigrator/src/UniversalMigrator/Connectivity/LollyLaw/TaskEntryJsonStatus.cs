/*
 * Task statuses. The three attributed members map to snake_case JSON strings, Done has no explicit
 * name, and Unknown is the zero default.
 */
using System.Text.Json.Serialization ;
using System.Net.Http ;
using System.Net.Http.Json ;
using System.Text.Json ;
using System.Collections.Immutable ;


namespace UniversalMigrator.Connectivity.LollyLaw;


public enum TaskEntryJsonStatus
{
	Unknown ,

	[JsonStringEnumMemberName(@"to_do")] ToDo ,
	[JsonStringEnumMemberName(@"in_process")] In_Process ,
	[JsonStringEnumMemberName(@"in_review")] In_Review ,

	Done ,
}
