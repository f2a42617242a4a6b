/*
 * Declares the agents that extract custom field values, one per parent record kind, each built on
 * PolymorphicCustomFieldValueAgent with its item type, value reader and a cache relating custom
 * fields to contacts. GetParentType tells the base class which packet table a given input belongs
 * to. The table names are resolved once per agent type through GetTableNameForPacket and held in
 * static properties. Only the activity agent overrides Includes, choosing the include setting by
 * each activity's type.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;
internal class ActivityCustomFieldValueAgent
    : PolymorphicCustomFieldValueAgent<
    Activity,
    Include_Any,
    ActivityCustomFieldValueReader,
    ActivityCustomFieldToContactRelationshipCache>
{
    public required Include_TimeActivityCustomFieldValue Include_TimeActivityCustomFieldValue { protected get; init; }
    public required Include_ExpenseActivityCustomFieldValue Include_ExpenseActivityCustomFieldValue { protected get; init; }
    /// <summary>
    /// Static, so the packet-to-table lookup runs once per agent type rather than on every input.
    /// </summary>
    private static string TimeActivity { get; } = MigrationDbContextTables.GetTableNameForPacket<TimeActivityPacket>();
    private static string ExpenseActivity { get; } = MigrationDbContextTables.GetTableNameForPacket<ExpenseActivityPacket>();
    protected override string GetParentType(Activity Input)
    {
        // Any type other than TimeActivity falls to the expense table, so an activity of an
        // unexpected type is filed as expense.
        return Input.Type switch
        {
            ActivityType.TimeActivity => TimeActivity,
            _ => ExpenseActivity
        };
    }

    protected override bool Includes(Activity Input)
    {
        // Uses the same fallback as GetParentType, so the expense include setting governs every
        // non-time activity and each input is gated by the flag matching the table it is assigned.
        return Input.Type switch
        {
            ActivityType.TimeActivity => Include_TimeActivityCustomFieldValue.IsEnabled(false),
            _ => Include_ExpenseActivityCustomFieldValue.IsEnabled(false)
        };
    }

    // Use default implementation of Normalize
}

internal class CalendarEntryCustomFieldValueAgent
    : PolymorphicCustomFieldValueAgent<
    CalendarEntry,
    Include_Any,
    CalendarEntryCustomFieldValueReader,
    CalendarEntryCustomFieldToContactRelationshipCache>
{
    public required Include_CalendarEntryCustomFieldValue Include_CalendarEntryCustomFieldValue { protected get; init; }
    /// <summary>
    /// Every calendar entry maps to this one table, so the input is not examined.
    /// </summary>
    private static string ParentType { get; } = MigrationDbContextTables.GetTableNameForPacket<CalendarEntryPacket>();
    protected override string GetParentType(CalendarEntry Input)
    {
        return ParentType;
    }
}

internal class ContactCustomFieldValueAgent
    : PolymorphicCustomFieldValueAgent<
    Contact,
    Include_Any,
    ContactCustomFieldValueReader,
    ContactCustomFieldToContactRelationshipCache>
{
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
    private static string ParentType { get; } = MigrationDbContextTables.GetTableNameForPacket<ContactPacket>();
    protected override string GetParentType(Contact Input)
    {
        return ParentType;
    }
}

internal class MatterCustomFieldValueAgent
    : PolymorphicCustomFieldValueAgent<
    Matter,
    Include_Any,
    MatterCustomFieldValueReader,
    MatterCustomFieldToContactRelationshipCache>
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    private static string ParentType { get; } = MigrationDbContextTables.GetTableNameForPacket<MatterPacket>();
    protected override string GetParentType(Matter Input)
    {
        return ParentType;
    }
}
