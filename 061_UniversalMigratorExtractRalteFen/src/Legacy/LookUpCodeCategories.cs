using UniversalMigrator.Data;

namespace UniversalMigrator.Extract.RalteFen.Legacy;

/// <summary>Look up code categories</summary>
internal static class LookUpCodeCategories {
    /// <summary>Parses the <paramref name="Id" /> in the type</summary>
    /// <param name="Id">Id to parse</param>
    /// <returns>The look-up code category</returns>
    public static LookUpCodeCategory Parse(string Id)
        => Id switch { /*lang=text*/
            "DR" => LookUpCodeCategory.DocumentRelationshipType,
            /*lang=text*/
            "DT" => LookUpCodeCategory.DocumentTerm,
            /*lang=text*/
            "DS" => LookUpCodeCategory.DocumentStatus,
            /*lang=text*/
            "CC" => LookUpCodeCategory.ContactsCategory,
            /*lang=text*/
            "CT" => LookUpCodeCategory.TaskEntryContext,
            /*lang=text*/
            "DTag" => LookUpCodeCategory.DocumentTag,
            /*lang=text*/
            "DTP" => LookUpCodeCategory.DocumentType,
            /*lang=text*/
            "FS" => LookUpCodeCategory.FolderStatus,
            /*lang=text*/
            "FT" => LookUpCodeCategory.FolderType,
            /*lang=text*/
            "JI" => LookUpCodeCategory.FolderJurisdiction,
            /*lang=text*/
            "FTag" => LookUpCodeCategory.FolderTag,
            /*lang=text*/
            "TT" => LookUpCodeCategory.TaskEntryTag,
            /*lang=text*/
            "H" => LookUpCodeCategory.CalendarEntryCategory,
            _ => LookUpCodeCategory.Unknown
        };
}
