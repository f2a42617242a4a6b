namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     Root element of the file that has person items list.
/// </summary>
public record PersonJson : DynamicJson<PersonJsonAttributes>;
