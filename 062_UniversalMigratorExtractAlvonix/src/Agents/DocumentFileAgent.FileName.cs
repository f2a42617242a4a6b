using System.IO;
using UniversalMigrator.Extract.Alvonix.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Agents;

internal abstract partial class DocumentFileAgent<TFile>
{
    /// <summary>
    /// The name of a document is its custom name where it has one, else the stored file's name
    /// without its extension; the extension is the stored file's, else the one of its type.
    /// </summary>
    protected virtual (string Name, string Extension) GetFileName(TFile Input)
    {
        var Name = Input.CustomName.IsNotBlank() ? Input.CustomName : Path.GetFileNameWithoutExtension(Input.FileName.EmptyIfNull());
        var Extension = Path.GetExtension(Input.FileName.EmptyIfNull()).TrimStart('.');

        if (Extension.IsBlank() && Input.MimeType.IsNotBlank())
        {
            Extension = MimeTypesMap.MimeTypes.GetExtension(Input.MimeType).EmptyIfNull().TrimStart('.');
        }

        return (Name, Extension);
    }
}
