/*
 * Priority lookup records keyed by string ids, with a name-only attribute record and a matching
 * query endpoint class.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public record PriorityJsonAttributes : JsonRecord
{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public class PriorityEndpoint : QueryEndpoint<PriorityJson, string>;

public record PriorityJson : JsonBase<string, PriorityJsonAttributes>
;
