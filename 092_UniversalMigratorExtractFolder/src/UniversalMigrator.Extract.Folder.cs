/*
 * Declares two enums that name date and string fields, each written as an entity prefix and a
 * field joined by an underscore.
 */
namespace UniversalMigrator.Extract.Folder
{
    /// <summary>
    /// Pairs CreatedAt with UpdatedAt for each of nine prefixes. Members take implicit values from
    /// zero in declared order, so inserting one renumbers every member after it.
    /// </summary>
    public enum DateFieldName
    {
        Path_CreatedAt,
        Path_UpdatedAt,
        Document_CreatedAt,
        Document_UpdatedAt,
        Folder_CreatedAt,
        Folder_UpdatedAt,
        Contact_CreatedAt,
        Contact_UpdatedAt,
        Matter_CreatedAt,
        Matter_UpdatedAt,
        PracticeArea_CreatedAt,
        PracticeArea_UpdatedAt,
        DocumentCategory_CreatedAt,
        DocumentCategory_UpdatedAt,
        User_CreatedAt,
        User_UpdatedAt,
        Extra1_CreatedAt,
        Extra1_UpdatedAt
    }

    /// <summary>
    /// Path alone has Root, Full, Relative and Name. Every other prefix has Id, Code, Name and
    /// ExtraContent. Values are implicit, as in DateFieldName.
    /// </summary>
    public enum StringFieldName
    {
        Path_Root,
        Path_Full,
        Path_Relative,
        Path_Name,
        Folder_Id,
        Folder_Code,
        Folder_Name,
        Folder_ExtraContent,
        Document_Id,
        Document_Code,
        Document_Name,
        Document_ExtraContent,
        Contact_Id,
        Contact_Code,
        Contact_Name,
        Contact_ExtraContent,
        Matter_Id,
        Matter_Code,
        Matter_Name,
        Matter_ExtraContent,
        PracticeArea_Id,
        PracticeArea_Code,
        PracticeArea_Name,
        PracticeArea_ExtraContent,
        DocumentCategory_Id,
        DocumentCategory_Code,
        DocumentCategory_Name,
        DocumentCategory_ExtraContent,
        User_Id,
        User_Code,
        User_Name,
        User_ExtraContent,
        Extra1_Id,
        Extra1_Code,
        Extra1_Name,
        Extra1_ExtraContent
    }

}
