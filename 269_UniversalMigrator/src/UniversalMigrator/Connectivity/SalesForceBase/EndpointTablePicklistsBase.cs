/*
 * Holds the field names of picklist fields as string constants, each named after its object and
 * field, so callers share one spelling of each name.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase;

public static class EndpointTablePicklistsBase
{
    public const string EmailMessageRelation_Type   = "RelationType";
    /// <summary>
    /// EmailMessage_Status and Task_Status have the same value; the prefix only tells which object
    /// the field belongs to.
    /// </summary>
    public const string EmailMessage_Status         = "Status";
    public const string Task_Priority               = "Priority";
    public const string Task_Status                 = "Status";
    /// <summary>
    /// Task uses two picklist fields, Type and TaskSubType, kept as separate constants.
    /// </summary>
    public const string Task_Type1                  = "Type";
    public const string Task_Type2                  = "TaskSubType";
    public const string User_LanguageLocaleKey      = "LanguageLocaleKey";
    public const string User_LocaleSidKey           = "LocaleSidKey";
    public const string User_EmailEncodingKey       = "EmailEncodingKey";
    public const string User_TimezoneSidKey         = "TimeZoneSidKey";
}
