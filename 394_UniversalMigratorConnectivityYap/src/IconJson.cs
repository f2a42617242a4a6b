namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     Root element of the file that has icon items list.
/// </summary>
public record IconJson : DynamicJson<IconJsonAttributes>;
