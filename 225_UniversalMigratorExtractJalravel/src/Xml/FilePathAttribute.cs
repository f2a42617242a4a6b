namespace UniversalMigrator.Extract.Jalravel.Xml;

/// <summary>
/// Marks a parameter that takes the path of a file.
/// </summary>
[AttributeUsage(AttributeTargets.Parameter)]
internal sealed class FilePathAttribute : Attribute
{
}
