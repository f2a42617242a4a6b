namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Body that wraps the call's arguments under "Input", as the task entry and trust account bodies do.
/// </summary>
public record RequestJson<TInput>(TInput Input) : DisplayRecord;
