namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     Root element of the file that has page items list.
/// </summary>
public record PageJson : DynamicJson<PageJsonAttributes>;
