/*
 * Kinds of caption entry, from taxonomy levels and users to value types and numbered custom
 * fields, each but Unknown tagged with a PropertyName string.
 */
namespace UniversalMigrator.Connectivity.IManageWork;

public enum CaptionJsonType
{

    /// <summary>
    /// Unknown is the zero value, so an unset or default CaptionJsonType reads as Unknown.
    /// </summary>
    Unknown,

    [PropertyName("TYPE")]
    Types,

    [PropertyName("CLASS")]
    Classes,

    [PropertyName("SUB_CLASS")]
    SubClasses,

    [PropertyName("USERS")]
    Users,

    [PropertyName("Any String")]
    String,

    [PropertyName("Bool")]
    Bool,

    [PropertyName("Date")]
    Date,

    [PropertyName("Float")]
    Float,

    [PropertyName("Int")]
    Int,

    [PropertyName("Custom1")]
    Custom1,

    [PropertyName("Custom2")]
    Custom2,

    [PropertyName("Custom3")]
    Custom3,

    [PropertyName("Custom4")]
    Custom4,

    [PropertyName("Custom5")]
    Custom5,

    [PropertyName("Custom6")]
    Custom6,

    [PropertyName("Custom7")]
    Custom7,

    [PropertyName("Custom8")]
    Custom8,

    [PropertyName("Custom9")]
    Custom9,

    [PropertyName("Custom10")]
    Custom10,

    [PropertyName("Custom11")]
    Custom11,

    [PropertyName("Custom12")]
    Custom12,

    /// <summary>
    /// Custom numbering jumps from 12 to 29, so only the listed numbers have members.
    /// </summary>
    [PropertyName("Custom29")]
    Custom29,

    [PropertyName("Custom30")]
    Custom30,

    [PropertyName("Custom31")]
    Custom31

}
