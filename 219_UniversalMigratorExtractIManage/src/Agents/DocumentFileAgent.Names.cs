using UniversalMigrator.Extract.IManage.Legacy;

namespace UniversalMigrator.Extract.IManage.Agents;

internal partial class DocumentFileAgent
{
    /// <summary>
    /// A version's file name is its description; its extension is the application extension of its
    /// file type, or the library's own extension where the type has none. An unknown type gives no
    /// extension.
    /// </summary>
    private void GetNameExt(DocumentFileVersion Version, out string Name, out string Extension)
    {
        Name = Version.Description;
        var Type = FileTypes.ById.TryGetValue(Version.FileTypeId);
        Extension = new[] { Type?.AppExtension, Type?.DmsExtension }.WhereIsNotBlank().Coalesce();
    }
}
