/*
 * Language lookup records and their query endpoint, keyed by string ids; the attributes carry only
 * a name, added to debugger output.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record LanguageJsonAttributes : JsonRecord
{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public class LanguageEndpoint : QueryEndpoint<LanguageJson, string>;

public record LanguageJson : JsonBase<string, LanguageJsonAttributes>
;
