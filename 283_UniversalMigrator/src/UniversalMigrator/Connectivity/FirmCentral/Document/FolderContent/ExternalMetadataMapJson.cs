/*
 * An empty JsonBase record that adds no members or display data.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent;

public record ExternalMetadataMapJson : JsonBase
{
}
