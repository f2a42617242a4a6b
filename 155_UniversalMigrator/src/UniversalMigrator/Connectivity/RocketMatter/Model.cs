/*
 * Declares three enums for kinds of activity, document and custom field; members without explicit
 * values count up from zero.
 */
namespace UniversalMigrator.Connectivity.RocketMatter
{
    public enum ActivityJsonType
    {
        None,
        Activity,
        Timer,
        TodoItem,
        CalendarEntry,
        Expense,
        BilledTime,
        PhoneMessage,
        Document,
        Note,
        EMail,
        FlatFee
    }

    public enum DocumentType
    {
        Unknown,
        /// <summary>
        /// Document is set to 2 and Note to 4, so Unknown stays 0 and values 1 and 3 have no named
        /// member.
        /// </summary>
        Document = 2,
        Note = 4
    }

    public enum CustomFieldDefinitionType
    {
        Unknown,
        TextInput,
        SelectList,
        Date,
        Number,
    }
}
