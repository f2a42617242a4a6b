/*
 * User account statuses with no explicit JSON names. Unknown, value zero, is the default.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Collections.Immutable;


namespace UniversalMigrator.Connectivity.LollyLaw;

public enum UserJsonStatus
{
	Unknown ,
	Active ,
	Pending ,
	Suspended ,
}
