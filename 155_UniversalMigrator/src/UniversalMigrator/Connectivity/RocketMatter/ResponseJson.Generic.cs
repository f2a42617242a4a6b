/*
 * Gives responses a typed payload that derived records override to bind it to their own JSON name.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public abstract record ResponseJson<TData> : ResponseJson
	where TData : notnull {
	public abstract TData Data { get; init; }
}
