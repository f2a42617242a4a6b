namespace UniversalMigrator.Connectivity.MFiles;

using System.Collections.Generic;


/// <summary>
/// Enumerates supported string content types.
/// </summary>
public enum ContentType
{
    /// <summary>
    /// Generic string values.
    /// </summary>
    Generic = 0,

    /// <summary>
    /// An email address.
    /// </summary>
    EmailAddress = 1,

    /// <summary>
    /// A web URL.
    /// </summary>
    Url = 2,

    /// <summary>
    /// A multi-record rich text string.
    /// </summary>
    RichText = 3,

    /// <summary>
    /// A multi-record HTML string.
    /// </summary>
    Html = 4,
}


/// <summary>
/// Enumerates supported object dependency relating types.
/// </summary>
public enum DependencyRelation
{
    /// <summary>Unknown type.</summary>
    Unknown = 0,
    /// <summary>Automatic type dependency relation.</summary>
    Automatic = 1,
    /// <summary>Filtering type dependency relation.</summary>
    Filtering = 2
}


/// <summary>
/// Enumerated simple property types.
/// </summary>
public enum DataType
{
    /// <summary>
    /// Unknown type.
    /// </summary>
    Unknown = 0,
    /// <summary>
    /// Text property type.
    /// </summary>
    TextLine = 1,
    /// <summary>
    /// Integer property type.
    /// </summary>
    Integer = 2,
    /// <summary>
    /// Floating-point decimal number property type.
    /// </summary>
    Double = 3,
    /// <summary>
    /// Date property type.
    /// </summary>
    Date = 5,
    /// <summary>
    /// Time property type.
    /// </summary>
    Time = 6,            
    /// <summary>
    /// Timestamp property type.
    /// </summary>
    Timestamp = 7,       
    /// <summary>
    /// Boolean property type.
    /// </summary>
    Boolean = 8,         
    /// <summary>
    /// Lookup property type.
    /// </summary>
    Lookup = 9,          
    /// <summary>
    /// Multi-select lookup property type.
    /// </summary>
    MultiSelectLookup = 10, 
    /// <summary>
    /// 64-bit integer property type.
    /// </summary>
    Long = 11,           
    /// <summary>
    /// Windows FILETIME structure property type.
    /// </summary>
    FILETIME = 12,       
    /// <summary>
    /// Multi-line text property type.
    /// </summary>
    TextArea = 13,       
    /// <summary>
    /// Binary access control list property type.
    /// </summary>
    ACL = 14             
}


/// <summary>
/// Enumerates supported file JSON version types.
/// </summary>
public enum FileJsonVersionType
{
    /// <summary>
    /// Unknown type.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Use the latest file version.
    /// </summary>
    LatestVersion = 1,

    /// <summary>
    /// Use any file version.
    /// </summary>
    AnyVersion = 2,

    /// <summary>
    /// Use a specific file version, identified by the <see cref="FileJson.VersionNumber"/> field. 
    /// </summary>
    SpecificVersion = 3
}


/// <summary>
/// Enumerates standard M-Files object types.
/// </summary>
public static class ObjectDefinitionIds
{
    /// <summary>Documents</summary>
    public const long Document = 0;
    /// <summary>Document Collections</summary>
    public const long DocumentCollection = 9;
    /// <summary>Document or Document Collections</summary>
    public const long DocumentOrDocumentCollection = -102;
    /// <summary>E-mail Messages</summary>
    public const long Email = 20;
    /// <summary>E-mail Conversations</summary>
    public const long EmailConversation = 21;
    /// <summary>Assignments</summary>
    public const long Assignment = 10;
    /// <summary>Shares</summary>
    public const long Share = 19;
}


/// <summary>
/// Enumerates standard M-Files property types.
/// </summary>
public static class PropertyDefinitionIds
{ 
	/// <summary>Name or title</summary>
	public const long NameOrTitle = 0;

	/// <summary>Workflow assignment</summary>
	public const long WorkflowAssignment = 79;

	/// <summary>Accessed by me</summary>
	public const long AccessedByMe = 81;

	/// <summary>Favorite view</summary>
	public const long FavoriteView = 82;

	/// <summary>Message ID</summary>
	public const long MessageID = 83;

	/// <summary>In reply to</summary>
	public const long InReplyTo = 84;

	/// <summary>In reply to reference</summary>
	public const long InReplyToReference = 85;

	/// <summary>Signature manifestation IDs</summary>
	public const long SignatureManifestation = 86;

	/// <summary>Report URL</summary>
	public const long ReportURL = 87;

	/// <summary>Report placement ID</summary>
	public const long ReportPlacement = 88;

	/// <summary>Object changed</summary>
	public const long ObjectChanged = 89;

	/// <summary>ACL changed</summary>
	public const long ACLChanged = 90;

	/// <summary>Version label changed</summary>
	public const long VersionLabelChanged = 91;

	/// <summary>Version comment changed</summary>
	public const long VersionCommentChanged = 92;

	/// <summary>Deletion status changed</summary>
	public const long DeletionStatusChanged = 93;

	/// <summary>Vault GUID</summary>
	public const long VaultGUID = 94;

	/// <summary>Shared files</summary>
	public const long SharedFiles = 95;

	/// <summary>Conflict resolved</summary>
	public const long ConflictResolved = 96;

	/// <summary>Rejected by</summary>
	public const long RejectedBy = 97;

	/// <summary>Completed</summary>
	public const long Completed = 98;

	/// <summary>State transition</summary>
	public const long StateTransition = 99;

	/// <summary>Class (value list item)</summary>
	public const long Class = 100;

	/// <summary>Class groups</summary>
	public const long ClassGroups = 101;

	/// <summary>Repository (virtual property)</summary>
	public const long Repository = 102;

	/// <summary>Location (virtual property)</summary>
	public const long Location = 103;

	/// <summary>Incomplete metadata</summary>
	public const long IncompleteMetadata = 104;

	/// <summary>Object changed for export</summary>
	public const long ObjectChangedForExport = 105;

	/// <summary>Object version changed for export</summary>
	public const long ObjectVersionChangedForExport = 106;

	/// <summary>Conflicted version</summary>
	public const long ConflictedVersion = 107;

	/// <summary>Read access rights (virtual property)</summary>
	public const long ReadAccessToUsers = 108;

	/// <summary>Read access rights (virtual property)</summary>
	public const long ReadAccessToUserGroups = 109;

	/// <summary>Edit access rights (virtual property)</summary>
	public const long EditAccessToUsers = 110;

	/// <summary>Edit access rights (virtual property)</summary>
	public const long EditAccessToUserGroups = 111;

	/// <summary>E-mail conversation thread ID</summary>
	public const long EmailConversationID = 112;

	/// <summary>Share file as read only</summary>
	public const long ShareAsReadOnly = 113;

	/// <summary>Last modification time</summary>
	public const long LastModified = 21;

	/// <summary>Last modified by</summary>
	public const long LastModifiedBy = 23;

	/// <summary>Status changed</summary>
	public const long StatusChanged = 24;

	/// <summary>Created</summary>
	public const long Created = 20;

	/// <summary>Created by</summary>
	public const long CreatedBy = 25;

	/// <summary>Keywords</summary>
	public const long Keywords = 26;

	/// <summary>Deleted</summary>
	public const long Deleted = 27;

	/// <summary>Deleted by</summary>
	public const long DeletedBy = 28;

	/// <summary>Single file object</summary>
	public const long SingleFileObject = 22;

	/// <summary>Version label</summary>
	public const long VersionLabel = 29;

	/// <summary>Size on server (this version)</summary>
	public const long SizeOnServerThisVersion = 30;

	/// <summary>Size on server (all versions)</summary>
	public const long SizeOnServerAllVersions = 31;

	/// <summary>Marked for archiving</summary>
	public const long MarkedForArchiving = 32;

	/// <summary>Comment</summary>
	public const long Comment = 33;

	/// <summary>Version comment</summary>
	public const long VersionComment = 33;

	/// <summary>Traditional folder</summary>
	public const long TraditionalFolder = 34;

	/// <summary>Created from external location</summary>
	public const long CreatedFromExternalLocation = 35;

	/// <summary>Additional classes</summary>
	public const long AdditionalClasses = 36;

    /// <summary>Is template</summary>
    public const long IsTemplate = 37;
    
    /// <summary>Workflow</summary>
    public const long Workflow = 38;

    /// <summary>State</summary>
    public const long State = 39;

    /// <summary>State entered</summary>
    public const long StateEntered = 40;

    /// <summary>Assignment description</summary>
    public const long AssignmentDescription = 41;

    /// <summary>Deadline</summary>
    public const long Deadline = 42;

    /// <summary>Monitored by</summary>
    public const long MonitoredBy = 43;

    /// <summary>Assigned to</summary>
    public const long AssignedTo = 44;

    /// <summary>Completed By</summary>
    public const long CompletedBy = 45;

    /// <summary>Collection member documents</summary>
    public const long CollectionMemberDocuments = 46;

    /// <summary>Collection member collections</summary>
    public const long CollectionMemberCollections = 47;

    /// <summary>Original path</summary>
    public const long OriginalPath = 75;

    /// <summary>Reference</summary>
    public const long Reference = 76;

    /// <summary>Original path (second part)</summary>
    public const long OriginalPath2 = 77;

    /// <summary>Original path (third part)</summary>
    public const long OriginalPath3 = 78;

    /// <summary>Object ID</summary>
    public const long ObjectID = -102;
}


/// <summary>
/// Enumerates standard value lists.
/// </summary>
public static class ValueListIds
{
    /// <summary>Documents</summary>
    public const long Documents = 0;

    /// <summary>Classes</summary>
    public const long Classes = 1;

    /// <summary>Class groups</summary>
    public const long ClassGroups= 2;

    /// <summary>Version labels</summary>
    public const long VersionLabels = 3;

    /// <summary>Traditional folders</summary>
    public const long TraditionalFolders = 4;

    /// <summary>External locations</summary>
    public const long ExternalLocations = 5;

    /// <summary>Users</summary>
    public const long Users = 6;

    /// <summary>Workflows</summary>
    public const long Workflows = 7;

    /// <summary>States</summary>
    public const long States = 8;

    /// <summary>Collections</summary>
    public const long Collections = 9;

    /// <summary>Assignments</summary>
    public const long Assignments = 10;

    /// <summary>User groups</summary>
    public const long UserGroups = 16;

    /// <summary>State transitions</summary>
    public const long StateTransitions = 17;

    /// <summary>Sources</summary>
    public const long Sources = 18;
}

/// <summary>
/// Enumerates standard M-Files internal object version IDs.
/// </summary>
public static class VersionIds
{
    /// <summary>
    /// Latest version
    /// </summary>
    public const long Latest = -1;
}

/// <summary>
/// Enumerates automatic value calculation types.
/// </summary>
public enum AutomaticValueType
{
    /// <summary>None</summary>
    None = 0,

    /// <summary>Calculated with placeholders</summary>
    CalculatedWithPlaceholders = 1,

    /// <summary>Calculated with VBScript</summary>
    CalculatedWithVbScript = 2,

    /// <summary>Auto-number</summary>
    AutoNumberSimple = 3,

    /// <summary>Calculated with VBScript</summary>
    WithVbScript = 4
}

/// <summary>
/// Enumerates supported version types.
/// </summary>
public enum VersionType
{
    /// <summary>Unknown.</summary>
    Unknown = 0,

    /// <summary>Latest version is used.</summary>
    LatestVersion = 1,

    /// <summary>Any version is accepted.</summary>
    AnyVersion = 2,

    /// <summary>Info on all versions is requested.</summary>
    AllVersions = 3,

    /// <summary>Specific version is requested.</summary>
    SpecificVersion = 4
}


/// <summary>
/// Simple search field interface.
/// </summary>
public interface ISearchField
{
    /// <summary>
    /// Gets the field name as a string.
    /// </summary>
    public string GetName();
}

/// <summary>
/// Simple search operator interface.
/// </summary>
public interface ISearchOperator
{
    /// <summary>
    /// Gets the operator name as a string.
    /// </summary>
    public string GetOperatorAsString();
}

/// <summary>
/// Simple value interface.
/// </summary>
public interface ISearchValue
{
    /// <summary>
    /// Gets the value name as a string.
    /// </summary>
    public string GetValueAsString();
}

/// <summary>
/// Simple search condition interface.
/// </summary>
public interface ISearchCondition
{
    /// <summary>
    /// Gets all query parameters as name-value tuples.
    /// </summary>
    public IEnumerable<(string Field, string Value)> GetQueryParameters();
}
