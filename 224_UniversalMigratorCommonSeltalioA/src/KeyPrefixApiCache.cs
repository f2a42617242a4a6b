/*
 * Works out the parent record for a set of ids by mapping the table of each id to a packet table.
 * KeyPrefixApiCache adds nothing to its base and serves only as the type argument for
 * TableNameResolver, whose GetTableNameById comes from that base. GetParent checks the ids in the
 * order given and stops at the first one that produces a parent, so the order of the ids decides
 * the result.
 */
using UniversalMigrator.Common.SalesForceBase.Caching;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class KeyPrefixApiCache
    : KeyPrefixApiCacheBase<TableApiCache>
{

}

public class TableNameResolver
    : TableNameResolverBase<KeyPrefixApiCache>
{
    /// <inheritdoc />
    public override (string Id, string KeyPart) GetParent(params IEnumerable<string> Ids)
    {
        // Both stay empty until an id is matched, so an empty pair comes back when Ids is null or
        // empty or no id matches. Each branch that sets them breaks right away, which is why the
        // blank checks below always see empty values.
        string
            ParentId = string.Empty,
            ParentTable = string.Empty;

        foreach (string Id in Ids.EmptyIfNull())
        {
            // The table name found for this id chooses the candidate parent packet table.
            string TableName = GetTableNameById(Id).Coalesce();
            string CandidateTable;
            // LIT_X_PROCESS and MATTER both map to MatterPacket. MEDICAL, INSURANCEPOLICY,
            // PROVIDERPROTECTION and any unlisted table give an empty candidate, which sends the
            // id to the key-part fallback below.
            if (TableName.IsText(MigrationDbContextTables.CONTACT2))
            {
                CandidateTable = MigrationDbContextTables.ContactPacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.LEAD))
            {
                CandidateTable = MigrationDbContextTables.ArInvoicePacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.CASE))
            {
                CandidateTable = MigrationDbContextTables.PracticeAreaPacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.DAMAGES))
            {
                CandidateTable = MigrationDbContextTables.DamagePacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.EXPENSE))
            {
                CandidateTable = MigrationDbContextTables.ExpenseActivityPacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.LIT_X_PROCESS))
            {
                CandidateTable = MigrationDbContextTables.MatterPacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.MATTER))
            {
                CandidateTable = MigrationDbContextTables.MatterPacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.PERSON_LOOKUP))
            {
                CandidateTable = MigrationDbContextTables.UserPacket;
            }
            else if (TableName.IsText(MigrationDbContextTables.MEDICAL))
            {
                CandidateTable = string.Empty;
            }
            else if (TableName.IsText(MigrationDbContextTables.INSURANCEPOLICY))
            {
                CandidateTable = string.Empty;
            }
            else if (TableName.IsText(MigrationDbContextTables.PROVIDERPROTECTION))
            {
                CandidateTable = string.Empty;
            }
            else
            {
                CandidateTable = string.Empty;
            }

            // The special name is compared with the raw id, not its table name, and is checked
            // before the mapping. It always gives MatterPacket as the parent table, with that name
            // as the parent id.
            if (ParentId.IsBlank() && ParentTable.IsBlank() && Id.IsText(SpecialTableNames.DOCASSIGN))
            {
                ParentId = SpecialTableNames.DOCASSIGN;
                ParentTable = MigrationDbContextTables.MatterPacket;
                break;
            }
            else if (ParentId.IsBlank() && ParentTable.IsBlank() && CandidateTable.IsNotBlank())
            {
                ParentId = Id ?? string.Empty;
                ParentTable = CandidateTable;
                break;
            }
            else if (ParentId.IsBlank() && ParentTable.IsBlank() && CandidateTable.IsBlank() && Id.IsNotBlank())
            {
                ParentId = Id ?? string.Empty;
                ParentTable = SalesForceId.TryGetKeyPart(Id).Coalesce();
                break;
            }
        }

        return (ParentId, ParentTable);
    }
}

public static class SpecialTableNames
{
    /// <summary>
    /// A fixed name built once from a char array when the class is first used, so every read
    /// returns the same instance. GetParent matches it against raw ids.
    /// </summary>
    public static string DOCASSIGN { get; } = new string(new char[] { '\u0041', '\u006C', '\u006C', '\u006F', '\u0077', '\u0061', '\u0062', '\u006C', '\u0065', '\u0064', '\u002E', '\u005F', '\u005F', '\u0043',
        '\u006F', '\u006D', '\u0070', '\u0061', '\u006E', '\u0064', '\u0069', '\u0065', '\u0073' });
}
