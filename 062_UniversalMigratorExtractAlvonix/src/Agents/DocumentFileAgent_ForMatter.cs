/*
 * Matter and organization file agents. Regular matter files keep their legacy folders through the
 * matter folder cache. USCIS receipts use the base default folder path. Organization documents are
 * all attached to one fixed firm-documents matter record rather than a parent taken from the row.
 */
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alvonix.Agents;

// Matter

internal class DocumentFileAgent_ForMatter : DocumentFileAgent<DocumentFile_ForMatter, DocumentFolder_ForMatter, DocumentFolder_ForMatter_Cache>
{
    protected override (string Type, string Id) GetParent(DocumentFile_ForMatter Input)
    {
        return ($"{Input.MatterId}", MigrationDbContextTables.MatterPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Matters_ForMatter;
    }
}

/// <summary>
/// No folder cache, so receipts fall back to the base's empty folder name.
/// </summary>
internal class DocumentFileAgent_ForMatterUscisReceipts : DocumentFileAgent<DocumentFile_ForMatterUscisReceipts>
{
    protected override (string Type, string Id) GetParent(DocumentFile_ForMatterUscisReceipts Input)
    {
        return ($"{Input.MatterId}", MigrationDbContextTables.MatterPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Matters_ForMatterUscisReceipts;
    }
}

// Organization

internal class DocumentFileAgent_ForOrganizationDocument : DocumentFileAgent<DocumentFile_ForOrganizationDocument>
{
    protected override (string Type, string Id) GetParent(DocumentFile_ForOrganizationDocument Input)
    {
        // A constant parent: every organization document is attached to the same virtual matter,
        // whatever row it came from.
        return (VirtualRecords.Matter.FirmDocuments.Id, MigrationDbContextTables.MatterPacket);
    }

    protected override string GetDocFolder()
    {
        return CerenadeLegacy.DocFolder_Organizations_ForOrganizationDocument;
    }
}
