using UniversalMigrator.Extract.EltaRa.Legacy;

namespace UniversalMigrator.Extract.EltaRa;

/// <summary>
/// The EltaRa database: the readers of its record types, which agents and caches reach through
/// ListAsync of that type.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
    protected override LegacyDatabaseInvokers GetSources() => new()
    {
        { User.ListAsync },
        { Office.ListAsync },
        { Contact.ListAsync },
        { ContactNote.ListAsync },
        { ContactOutcome.ListAsync },
        { Matter.ListAsync },
        { MatterAction.ListAsync },
    };
}
