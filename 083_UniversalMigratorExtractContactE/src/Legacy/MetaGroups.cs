/*
 * Maps the numeric meta group codes stored in the legacy data onto MetaGroup values.
 */
namespace UniversalMigrator.Extract.ContactEase.Legacy;

internal static class MetaGroups
{
    public static MetaGroup Parse(long Input)
    {
        // Cases match by value, so their order does not matter. Any code not listed, such as 1005,
        // yields MetaGroup.Unknown instead of throwing.
        return Input switch
        {
            1000 => MetaGroup.ContactCategory,
            1001 => MetaGroup.PhoneNumber,
            1002 => MetaGroup.EmailAddress,
            1003 => MetaGroup.PostalAddress,
            1004 => MetaGroup.CustomField,
            1010 => MetaGroup.TaskEntryCategory_1,
            1013 => MetaGroup.TaskEntryCategory_2,
            1011 => MetaGroup.TaskEntryStage,
            1014 => MetaGroup.AssignmentStatus,
            2032 => MetaGroup.Website,
            11101 => MetaGroup.TaskEntryCategory_3,
            11102 => MetaGroup.TrackingStatus,
            11103 => MetaGroup.Unknown_11103,
            1012 => MetaGroup.TaskSubject,
            _ => MetaGroup.Unknown,
        };
    }
}
