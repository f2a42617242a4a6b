/*
 * Matter statuses with no explicit JSON names. Unknown is the zero default.
 */
using System.Text.Json.Serialization ;
using System.Net.Http ;
using System.Net.Http.Json ;
using System.Text.Json ;
using System.Collections.Immutable ;


namespace UniversalMigrator.Connectivity.LollyLaw ;


public enum MatterJsonStatus
{
	Unknown ,
	Open ,
	Pending ,
	Close,
}
