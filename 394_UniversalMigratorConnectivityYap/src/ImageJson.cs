namespace UniversalMigrator.Connectivity.Yapp;


/// <summary>
///     Root element of the file that has image items list.
/// </summary>
public record ImageJson : DynamicJson<ImageJsonAttributes>;
