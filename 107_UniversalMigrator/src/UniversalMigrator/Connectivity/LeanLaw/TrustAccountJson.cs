/*
 * Trust account record holding a Label plus Account and Liability references typed as
 * JsonRecord<string>, and its debugger display adds only the Label.
 */
using System.Net.Http;
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

public partial record TrustAccountJson : JsonBase
{
	public JsonRecord<string>? Account { get; init; }
	public JsonRecord<string>? Liability { get; init; }
	public string? Label { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Label );
}
