/*
 * Common response shape carrying an optional error and metadata; its debugger display adds nothing
 * beyond the base record's.
 */
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record ResponseJson : JsonRecord
{
	public ErrorJson? Error { get; init; }
	public MetaJson? Meta { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder);
    }
}
