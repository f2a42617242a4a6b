/*
 * Declares the value sets used for custom field types, document content kinds, and project status
 * strings.
 */
namespace UniversalMigrator.Connectivity.Egnyte;


public enum CustomFieldDefinitionJsonType
{
    Unknown,
    Date,
    Decimal,
    Integer,
    String,
    Multi_Value_String,
    Enum
}


public enum DocumentContentJsonType
{
    Unknown,
    File,
    Folder
}


/// <summary>
/// The status values are string constants, not an enum, so hyphenated forms can be written out
/// exactly.
/// </summary>
public static class ProjectJsonStatus
{
    public const string Pending = "PENDING";
    public const string InProgress = "IN-PROGRESS";
    public const string OnHold = "ON-HOLD";
    public const string Done = "DONE";
    public const string Canceled = "CANCELED";
}
