/*
 * Matter summary record carrying only a Name, which its debugger display appends after the base
 * record's output.
 */
using System.Net.Http;
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

public partial record MatterSummaryJson : JsonBase
{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Name );
}
