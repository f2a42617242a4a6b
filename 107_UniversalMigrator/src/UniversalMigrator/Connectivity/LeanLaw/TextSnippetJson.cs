/*
 * Text snippet record whose debugger display shows the ShortCode mapped to its Label, added after
 * the base record's output.
 */
using System.Net.Http;
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

public partial record TextSnippetJson : JsonBase
{
	public string? Label { get; init; }
	public string? ShortCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.AddMapping( ShortCode, Label );
}
