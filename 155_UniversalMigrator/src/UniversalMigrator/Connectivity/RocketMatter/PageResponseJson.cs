/*
 * Base for paged responses whose payload is a nullable immutable array; the debugger display shows
 * how many entries it holds.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public abstract record PageResponseJson<TData> : ResponseJson<ImmutableArray<TData>?>
	where TData : notnull {
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) {
		// A null array counts as zero entries, so a missing list displays like an empty one.
		return base.GetDebuggerDisplayBuilder(Builder: Builder).Data.AddCount(Count: this.Data?.Length ?? 0, Name: Members.ResponseEntriesName);
	}
}
