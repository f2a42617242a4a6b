/*
 * Adds the response payload to the debugger display that the base response record builds, for
 * responses holding a single item.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public abstract record ItemResponseJson<TData> : ResponseJson<TData>
	where TData : notnull {
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) {
		return base.GetDebuggerDisplayBuilder(Builder: Builder)
			.TryAdd(Data);
	}
}
