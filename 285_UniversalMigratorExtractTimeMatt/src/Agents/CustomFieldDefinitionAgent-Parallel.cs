/*
 * Declares the agents that extract custom field definitions, one per parent record kind (activity,
 * calendar entry, contact, matter, task entry). Each class fixes its value reader type and the
 * Include_Any gate as generic arguments to CustomFieldDefinitionAgent, and overrides
 * GetParentTypes to name the packet tables whose definitions it handles. Only the activity agent
 * filters that list through its include settings; the others always return their one table.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

#pragma warning disable CA1506 // Avoid excessive class coupling

namespace UniversalMigrator.Extract.TimeMatters.Agents;
internal class ActivityCustomFieldDefinitionAgent
    : CustomFieldDefinitionAgent<
    ActivityCustomFieldValueReader,
    Include_Any
    >
{
    /// <summary>
    /// Required at initialization and readable only by derived code; its enabled state decides
    /// whether the time activity table is listed.
    /// </summary>
    public required Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { protected get; init; }
    public required Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { protected get; init; }

    protected override ImmutableArray<string> GetParentTypes()
    {
        // Pairs each include flag with its table and keeps the enabled ones. For example, time
        // enabled and expense disabled yields only TimeActivityPacket, and both disabled yields an
        // empty array.
        return [.. new (bool isEnabled, string tableName)[] { (Include_TimeActivityCustomFieldDefinition.IsEnabled(false), MigrationDbContextTables.TimeActivityPacket) , (Include_ExpenseActivityCustomFieldDefinition.IsEnabled(false), MigrationDbContextTables.ExpenseActivityPacket) }
            .Where(x => x.isEnabled)
            .Select(x => x.tableName)
            ];
    }
    // Use default implementation of Normalize
}

internal class CalendarEntryCustomFieldDefinitionAgent
    : CustomFieldDefinitionAgent<
    CalendarEntryCustomFieldValueReader,
    Include_Any
    >
{
    public required Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { protected get; init; }

    protected override ImmutableArray<string> GetParentTypes()
    {
        // Returned unconditionally; the include property above is not read here.
        return [MigrationDbContextTables.CalendarEntryPacket];
    }
}

internal class ContactCustomFieldDefinitionAgent
    : CustomFieldDefinitionAgent<
    ContactCustomFieldValueReader,
    Include_Any
    >
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    protected override ImmutableArray<string> GetParentTypes()
    {
        return [MigrationDbContextTables.ContactPacket];
    }
}

internal class MatterCustomFieldDefinitionAgent
    : CustomFieldDefinitionAgent<
    MatterCustomFieldValueReader,
    Include_Any
    >
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    protected override ImmutableArray<string> GetParentTypes()
    {
        return [MigrationDbContextTables.MatterPacket];
    }
}

internal class TaskEntryCustomFieldDefinitionAgent
    : CustomFieldDefinitionAgent<
    TaskEntryCustomFieldValueReader,
    Include_Any
    >
{
    public required Include_TaskEntryCustomFieldDefinition Include_TaskEntryCustomFieldDefinition { protected get; init; }

    protected override ImmutableArray<string> GetParentTypes()
    {
        return [MigrationDbContextTables.TaskEntryPacket];
    }
}
