/*
 * A string-keyed JSON record whose attributes carry a Name, which its debugger display shows.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record YesNoMaybeJson : JsonBase<string, YesNoMaybeJsonAttributes>;

public record YesNoMaybeJsonAttributes : JsonRecord
{
	public                 string               Name          { get; init; }
	public override        DisplayBuilder       GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
