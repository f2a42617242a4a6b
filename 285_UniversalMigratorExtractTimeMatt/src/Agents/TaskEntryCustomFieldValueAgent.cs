/*
 * Reads task entry custom field values through the shared polymorphic custom field agent, which
 * uses the task entry table name as each value's parent type.
 */
using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

internal class TaskEntryCustomFieldValueAgent
: PolymorphicCustomFieldValueAgent<TaskEntry, Include_Any, TaskEntryCustomFieldValueReader, TaskEntryCustomFieldToContactRelationshipCache> {
    /// <summary>
    /// Resolved once for the type, so every task entry reports the same parent type.
    /// </summary>
    private static string ParentType { get; } = MigrationDbContextTables.GetTableNameForPacket<TaskEntryPacket>();

    [UsedImplicitly]
    required public Include_TaskEntryCustomFieldValue Include_TaskEntryCustomFieldValue { protected get; init; }

    protected override string GetParentType( TaskEntry Input ) {
        return ParentType;
    }
}
