/*
 * Practice area record whose debugger display appends the Label to the base output, then marks it
 * by the Default flag.
 */
using System.Net.Http;
using System.Runtime;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeanLaw;

public partial record PracticeAreaJson : JsonBase
{
	public string? Label { get; init; }
	public bool Default { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) => base.GetDebuggerDisplayBuilder( Builder ).Data.Add( Label ).Status.IsDefault( Default );
}
