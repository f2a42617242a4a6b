/*
 * Serves as the shared base for agents that pull rows of one data type from the legacy database
 * and turn them into migration records. By default, items stream from LegacyDb. The static helpers
 * build the string IDs that agents write, so records that point at the same row get the same key.
 * Some IDs are prefixed by table name and others are aggregated from several parts. The types of
 * custom-field parents come only from the three tables listed in GetCustomTables.
 */
using static UniversalMigrator.Extract.Fentenia.Legacy.Tables;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
        where TOptions : class
{
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
        => LegacyDb.ListAsync<TData>(Token);

    /// <summary>
    /// Maps a legacy table ID to the packet name of the record that owns its custom fields. Any
    /// table other than Contacts, Matters or Document gets the literal "Unknown".
    /// </summary>
    protected static String GetParentType(Long? TableId)
        => TableId switch
        {
            _ when TableId == Contacts => MigrationDbContextTables.ContactPacket,
            _ when TableId == Matters => MigrationDbContextTables.MatterPacket,
            _ when TableId == Document => MigrationDbContextTables.DocumentFilePacket,
            _ => "Unknown"
        };

    /// <summary>
    /// Yields exactly three pairs, in order: Contacts, Matters, Document. Each pair is passed
    /// through GetParentType, so every one has a known parent type.
    /// </summary>
    protected static IEnumerable<(Long Id, String ParentType)> GetCustomTables()
    {
        foreach (var Id in new List<Long> { Contacts, Matters, Document })
        {
            yield return (Id, GetParentType(Id));
        }
    }

    protected static String GetUtbmsActivityId(Int64? Id)
        => Frame.PrefixId(MigrationDbContextTables.UtbmsActivity, Id);

    protected static String GetBillingCodeId(Int64? Id)
        => Frame.PrefixId(MigrationDbContextTables.BillingCode, Id);

    /// <summary>
    /// The ID is built from the group number and the table type. The same group number under two
    /// parent types therefore gives two distinct IDs.
    /// </summary>
    protected static String GetCustomFieldGroupId(Int64 GroupId, String TableType)
        => Frame.AggregateId($"{GroupId}", TableType);

    protected static String GetCustomFieldDefinitionId(Int64 DefinitionId, String TableType)
        => Frame.AggregateId($"{DefinitionId}", TableType);
    
    protected static String GetCustomFieldPickItemId(Int64 DefinitionId, String TableType, Int64 PickItemId)
        => GetCustomFieldPickItemId(DefinitionId, TableType, $"{PickItemId}");

    protected static String GetCustomFieldPickItemId(Int64 DefinitionId, String TableType, String? PickItemId)
        => Frame.AggregateId($"{DefinitionId}", TableType, PickItemId);

    protected static String GetMatterCategoryId(Int64 Id)
        => Frame.PrefixId(MigrationDbContextTables.MatterCategory, Id);

    protected static String GetMatterParticipantId((Int64 ParentId, Int64 ChildId) Id)
        => GetMatterParticipantId(Id.ParentId, Id.ChildId);

    /// <summary>
    /// A participant with a single ID becomes the pair (Id, 0). For example, 42 gives the same ID
    /// as ParentId 42 with ChildId 0.
    /// </summary>
    protected static String GetMatterParticipantId(Int64 Id)
        => GetMatterParticipantId((Id, 0));

    /// <summary>
    /// C# interpolation turns a null part into an empty string, so a null ParentId or ChildId
    /// leaves that segment blank.
    /// </summary>
    protected static String GetMatterParticipantId(Int64? ParentId, Int64? ChildId)
        => Frame.AggregateId(MigrationDbContextTables.MatterParticipant, $"{ParentId}", $"{ChildId}");
}
