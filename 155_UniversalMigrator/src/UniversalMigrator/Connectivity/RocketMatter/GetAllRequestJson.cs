namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Arguments of a get-all call: none, so every item is returned.
/// </summary>
public record GetAllRequestJson : DisplayRecord;
