/*
 * Gathers object names as string constants so that every caller spells each object name the same
 * way. Most constants have their own name as their value. Two of them differ, so search by the
 * constant and not by the string.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase;

public static class EndpointTablesBase
{
    public const string Account 				    = "Account";
    public const string Activity                    = "Activity";
    public const string Contact 				    = "Contact";
    public const string ContentDocument             = "ContentDocument";
    public const string ContentDocumentHistory      = "ContentDocumentHistory";
    public const string ContentDocumentLink         = "ContentDocumentLink";
    public const string ContentFolder               = "ContentFolder";
    public const string ContentNote                 = "ContentNote";
    public const string ContentVersion              = "ContentVersion";
    public const string ContentVersionComment       = "ContentVersionComment";
    public const string ContentWorkspace            = "ContentWorkspace";
    public const string EmailMessage 			    = "EmailMessage";
    public const string EmailMessageRelation        = "EmailMessageRelation";
    public const string Event 					    = "Event";
    /// <summary>
    /// The constant is called EventAttendee, but its value is EventRelation, so any code that uses
    /// it refers to the EventRelation object.
    /// </summary>
    public const string EventAttendee			    = "EventRelation";
    public const string Group                       = "Group";
    public const string Individual                  = "Individual";
    public const string Opportunity 			    = "Opportunity";
    public const string Lead 					    = "Lead";
    /// <summary>
    /// Code that uses Picklist gets the name PicklistValueInfo, not Picklist.
    /// </summary>
    public const string Picklist                    = "PicklistValueInfo";
    public const string Profile                     = "Profile";
    public const string RecordType                  = "RecordType";
    public const string Task 					    = "Task";
    public const string User 					    = "User";
}
