/*
 * Contact file agents. Each one maps a kind of contact document to its legacy doc folder, ties it
 * to the contact through its ContactId and the contact packet table, and picks the folder it lands
 * in. Only the general client agent keeps the legacy folder tree, through the folder cache. Custom
 * documents, passports and visas each go to their own fixed folder. Profile pictures sit at the
 * root with a fixed name.
 */
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

// Contact

internal class DocumentFileAgent_ForContact : DocumentFileAgent<DocumentFile_ForContact, DocumentFolder_ForContact, DocumentFolder_ForContact_Cache>
{
    protected override (string Type, string Id) GetParent(DocumentFile_ForContact Input)
    {
        return ($"{Input.ContactId}", MigrationDbContextTables.ContactPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Contacts_ForContactClient;
    }
}

/// <summary>
/// Goes straight to the two-parameter base, so there is no folder lookup; every custom document
/// lands in one fixed folder.
/// </summary>
internal class DocumentFileAgent_ForContactCustomDocument : DocumentFileAgent<DocumentFile_ForContactCustomDocument>
{
    protected override (string Type, string Id) GetParent(DocumentFile_ForContactCustomDocument Input)
    {
        return ($"{Input.ContactId}", MigrationDbContextTables.ContactPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Contacts_ForContactCustomDocument;
    }

    protected override string GetFolderPath(DocumentFile_ForContactCustomDocument Input)
    {
        // JoinFolderName is given a single segment, so the path is just that folder.
        return FolderNames.JoinFolderName([CerenadeFieldValues.ContactCustomDocumentFolder]);
    }
}

internal class DocumentFileAgent_ForContactPassport : DocumentFileAgent<DocumentFile_ForContactPassport>
{
    protected override (string Type, string Id) GetParent(DocumentFile_ForContactPassport Input)
    {
        return ($"{Input.ContactId}", MigrationDbContextTables.ContactPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Contacts_ForContactPassport;
    }

    protected override string GetFolderPath(DocumentFile_ForContactPassport Input)
    {
        return FolderNames.JoinFolderName([CerenadeFieldValues.ContactPassportFolder]);
    }
}

internal class DocumentFileAgent_ForContactProfilePicture : DocumentFileAgent<DocumentFile_ForContactProfilePicture>
{
    /// <summary>
    /// Replaces both the stored name and the extension, so every profile picture gets the same file
    /// name.
    /// </summary>
    protected override (string Name, string Extension) GetFileName(DocumentFile_ForContactProfilePicture Input)
    {
        return (CerenadeFieldValues.ContactProfilePictureFileName, CerenadeFieldValues.ContactProfilePictureFileExtension);
    }

    protected override (string Type, string Id) GetParent(DocumentFile_ForContactProfilePicture Input)
    {
        return ($"{Input.ContactId}", MigrationDbContextTables.ContactPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Contacts_ForContactProfilePicture;
    }

    protected override string GetFolderPath(DocumentFile_ForContactProfilePicture Input)
    {
        // Matches the base default; it still forces root placement even if the default changes.
        return FolderNames.EmptyFolderName;
    }
}

internal class DocumentFileAgent_ForContactVisa : DocumentFileAgent<DocumentFile_ForContactVisa>
{
    protected override (string Type, string Id) GetParent(DocumentFile_ForContactVisa Input)
    {
        return ($"{Input.ContactId}", MigrationDbContextTables.ContactPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Contacts_ForContactVisa;
    }

    protected override string GetFolderPath(DocumentFile_ForContactVisa Input)
    {
        // A single fixed folder for all visa files, no matter which contact they belong to.
        return FolderNames.JoinFolderName([CerenadeFieldValues.ContactVisaFolder]);
    }
}
