namespace UniversalMigrator.Extract.Needles.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

/// <summary>
/// This agent declares six include options covering folders, notes, files, latest versions and
/// cached content, but defines no conversion of its own.
/// </summary>
internal class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    /// <summary>
    /// Each option is required at initialisation and readable only from this class or subclasses.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder
    {
        protected get;
        init;
    }

    public required Include_DocumentFolderNote Include_DocumentFolderNote
    {
        protected get;
        init;
    }

    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }

    public required Include_DocumentFileNote Include_DocumentFileNote
    {
        protected get;
        init;
    }

    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    {
        protected get;
        init;
    }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
    {
        protected get;
        init;
    }
}
