/*
 * Defines internal enums for legacy contact, custom-field, matter value code and task entry data;
 * each starts with Unknown, so an unset or default value reads as Unknown.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy
{
    internal enum ContactGender
    {
        Unknown,
        Male,
        Female,
    }

    /// <summary>
    /// Members take implicit numbers from 0 in declaration order, so inserting one shifts every
    /// later value.
    /// </summary>
    internal enum CustomFieldDefinitionKind
    {
        Unknown,
        Boolean,
        Checkbox,
        Contact,
        Date,
        Money,
        Number,
        Picklist,
        State,
        Text,
        Time,
        User,
        ValueCode,
    }

    internal enum MatterValueCodeType
    {
        Unknown,
        Credit,
        Debit,
    }

    internal enum TaskEntryStatus
    {
        Unknown,
        Open,
        NotApplicable,
        Done,
    }
}
