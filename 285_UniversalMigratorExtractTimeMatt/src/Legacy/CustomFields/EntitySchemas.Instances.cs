/*
 * Exposes one schema per entity type as static get-only properties. Each is built by its type's
 * Create during static initialization and returned as the same instance on every read.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields
{
    internal static class EntitySchemas
    {
        public static ActivityEntitySchema Activity { get; } = ActivityEntitySchema.Create();

        public static ContactEntitySchema Contact { get; } = ContactEntitySchema.Create();

        public static CalendarEntryEntitySchema CalendarEntry { get; } = CalendarEntryEntitySchema.Create();

        public static MailEntitySchema Mail { get; } = MailEntitySchema.Create();

        public static MatterEntitySchema Matter { get; } = MatterEntitySchema.Create();

        public static TaskEntryEntitySchema TaskEntry { get; } = TaskEntryEntitySchema.Create();
    }
}
