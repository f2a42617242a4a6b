/*
 * Declares the enumerations that the JSON entity models in this namespace use as typed values,
 * covering imports, billing line items, matters, notes, tasks, reminders, timeline events, users
 * and webhooks. Every enum except ImportDetailSource puts Unknown first, so it takes the integer
 * 0, and default or zero-initialized fields read as Unknown rather than as a real state. Integer
 * values follow declaration order, so inserting or reordering members shifts every later value.
 * The using directive serves the JsonStringEnumMemberName attributes on PolymorphicObjectType.
 */
using System.Text.Json.Serialization;

namespace CYNOVIA.Clio.Entities.Json;

public enum ImportDetailFileType
{
  Unknown,
  Csv,
  ICal,
  VCard
}

public enum ImportDetailImporterType
{
  Unknown,
  Contact,
  Note,
  Matter,
  Activity,
  Task,
  Relationship,
  Calendar_Entry,
  Custom_Field,
  Document,
  Communication,
  User,
  Bank_Transaction
}

/// <summary>
/// This is the only enum here without an Unknown member, so Custom is 0 and is what
/// default(ImportDetailSource) and any unset field of this type hold; putting an Unknown at the top
/// would renumber all five members.
/// </summary>
public enum ImportDetailSource
{
  Custom,
  ZenleVik,
  PC_Law,
  Practice_Panther,
  TimeSlips
}

/// <summary>
/// Values run Unknown 0, Not_Started 1, Queued 2, In_Progress 3, Failed 4 and Completed 5, so a
/// numeric test such as status &gt;= In_Progress also matches Failed and Completed.
/// </summary>
public enum ImportDetailStatus
{
  Unknown,
  Not_Started,
  Queued,
  In_Progress,
  Failed,
  Completed
}

public enum ImportMappingFieldType
{
  Unknown,
  String,
  Boolean,
  Date,
  Time
}

public enum InterestType
{
  Unknown,
  Simple,
  Compound
}

public enum LineItemJsonKind
{
  Unknown,
  Service,
  Expense,
  Interest,
  Aggregate
}

public enum LineItemType
{
  Unknown,
  LineItem,
  ActivityLineItem,
  InterestLineItem,
  SummaryLineItem,
  NoChargeLineItem
}

/// <summary>
/// Pending, Open and Closed take 1, 2 and 3, with Unknown at 0 left for a status that was never
/// set.
/// </summary>
public enum MatterJsonStatus
{
  Unknown,
  Pending,
  Open,
  Closed
}

public enum NoteJsonType
{
  Unknown,
  Matter,
  Contact
}

public enum NotificationMethodType
{
  Unknown,
  EMail,
  Popup,
  SMS
}

public enum OAuthErrorType
{
  Unknown,
  Invalid_Request,
  Invalid_Client ,
  Invalid_Grant,
  Invalid_Scope,
  Invalid_Token,
  Unauthorized_Client,
  Unsupported_Grant_Type
}

public enum ParticipantType
{
  Unknown,
  Contact,
  User
}

public enum PaymentFundSourceType
{
  Unknown,
  Client,
  Matter
}

/// <summary>
/// IParent_Type uses this enum to say what kind of object a parent id points at. The last four
/// members need JSON names that contain a double colon, which a C# identifier cannot hold.
/// </summary>
public enum PolymorphicObjectType
{
  Unknown,
  AccountGroup,
  BillPayment,
  CalendarEntry,
  CalendarEntryMembership,
  ClientConnectPermission,
  Communication,
  Company,
  Contact,
  ContactNote,
  Conversation,
  CreditMemo,
  Damage,
  Document,
  ExpenseEntry,
  Folder,
  HardCostEntry,
  Lien,
  Matter,
  MatterBill,
  MatterNote,
  MedicalRecord,
  MedicalRecordsRequest,
  MessageCommunication,
  Payment,
  Person,
  SoftCostEntry,
  Task,
  TeamGroup,
  TimeEntry,
  User,
  /// <summary>
  /// When System.Text.Json handles this enum as strings, JsonStringEnumMemberName swaps the member
  /// name for the given text in both reading and writing; without it the member would be written as
  /// IrisFolder.
  /// </summary>
  [JsonStringEnumMemberName("Iris::Folder")]
  IrisFolder,
  [JsonStringEnumMemberName("Iris::Document")]
  IrisDocument,
  [JsonStringEnumMemberName("Iris::DocumentVersion")]
  IrisDocumentVersion,
  [JsonStringEnumMemberName("Iris::DocumentSignatureRequest")]
  IrisDocumentSignatureRequest
}

/// <summary>
/// Other is an ordinary member in the middle of the list and is distinct from Unknown, so code that
/// tests for an unset category has to compare against Unknown, not Other.
/// </summary>
public enum PracticeAreaCategory
{
  Unknown,
  Administrative,
  Admiralty_And_Maritime,
  Anti_Trust_And_Competition,
  Appellate,
  Banking_And_Finance,
  Bankruptcy,
  Business_Formation_And_Compliance,
  Civil_Litigation,
  Civil_Rights_And_Constitutional,
  Collections_And_Debt,
  Commercial_And_Sale_Of_Goods,
  Commercial_Litigation,
  Construction,
  Consumer_Protection,
  Contracts,
  Corporate_Litigation,
  Criminal,
  Disability_And_Social_Security,
  Education,
  Elder,
  Employment_And_Labor,
  Energy_And_Environmental,
  Ethics,
  Family,
  Food_And_Drug,
  General_Practice,
  Government,
  Healthcare,
  Immigration,
  In_House_Counsel,
  Insurance,
  Intellectual_Property,
  International,
  Juvenile,
  Legal_Aid,
  Mediation_And_Arbitration,
  Medical_Malpractice,
  Military,
  Multi_Practice,
  Non_Profit_And_Pro_Bono,
  Other,
  Personal_Injury,
  Privacy_And_Information_Security,
  Private_Client,
  Product_Liability,
  Real_Estate,
  Science_And_Technology,
  Securities_And_Mergers_And_Acquisitions,
  Small_Claims,
  Sports_And_Entertainment_And_Gaming,
  Tax,
  Telecommunications,
  Traffic_Offenses,
  Transportation,
  Tribal,
  Trusts,
  Wills_And_Estates,
  Workers_Compensation
}

public enum QuickBillStatus
{
  Unknown,
  Pending,
  Working,
  Finished
}

public enum RecordStatus
{
  Unknown,
  Not_Yet_Requested,
  Requested,
  Received,
  Incomplete,
  Certified
}

public enum ReminderDurationUnit
{
  Unknown,
  Minutes,
  Hours,
  Days,
  Weeks
}

/// <summary>
/// See notifications in event queue - i.e. these determine the state of notification events. Destroyed notifications are not tracked.
/// </summary>
public enum ReminderState
{
  /// <summary>
  /// Unknown comes before the documented lifecycle states and is what a reminder state holds when
  /// nothing has set it, which is not the same as Initializing.
  /// </summary>
  Unknown,

  /// <summary>
  /// Redundant state that represents the time period between when the event is ingested and scheduling begins. 
  /// </summary>
  Initializing,

  /// <summary>
  /// The notificationMethod type event is created and scheduling continues.
  /// </summary>
  Scheduling,

  /// <summary>
  /// A notificationMethodType event is created and the scheduling process is repeated.
  /// </summary>
  Rescheduling,

  /// <summary>
  /// The system has scheduled the notificationMethodType event and will attempt delivery at the scheduled time.
  /// </summary>
  Scheduled,

  /// <summary>
  /// A notificationMethodType event is being delivered.
  /// </summary>
  Attempting_Delivery,

  /// <summary>
  /// A notificationMethodType event delivery failed to complete. Redundant state used for idempotency.
  /// </summary>
  Delivery_Failed,

  /// <summary>
  /// A notificationMethodType event has been delivered. Redundant state used for idempotency.
  /// </summary>
  Delivered,

  /// <summary>
  /// A notificationMethodType event delivery was skipped.
  /// </summary>
  Delivery_Skipped,

  /// <summary>
  /// The user associated with an event invitation has been deleted. This state prevents delivery of the notificationMethodType event.
  /// </summary>
  Invalid_User
}


public enum TaskAssigneeType
{
  Unknown,
  User,
  Contact
}

public enum TaskJsonOffsetPolarity
{
  Unknown,
  Before,
  After
}

public enum TaskJsonOffsetType
{
  Unknown,
  CalendarDays,
  CalendarWeeks,
  CalendarMonths,
  CalendarYears,
  BusinessDays
}

public enum TaskJsonPermission
{
  Unknown,
  Public,
  Private
}

/// <summary>
/// Low, Normal and High take 1, 2 and 3, so numeric comparisons order priorities from low to high,
/// with Unknown at 0 below Low.
/// </summary>
public enum TaskJsonPriority
{
  Unknown,
  Low,
  Normal,
  High
}

/// <summary>
/// Pending 1, In_Progress 2, In_Review 3 and Complete 4 follow declaration order, so a test such as
/// status &lt; Complete matches every unfinished state and also Unknown.
/// </summary>
public enum TaskJsonStatus
{
  Unknown,
  Pending,
  In_Progress,
  In_Review,
  Complete
}

public enum TextFormat
{
  /// <summary>
  /// The explicit values match what declaration order would give, but they keep Plain_Text at 1 and
  /// Rich_Text at 2 even if members are later reordered or inserted above them.
  /// </summary>
  Unknown = 0,
  Plain_Text = 1,
  Rich_Text = 2
}

public enum TimelineEventJsonEventType
{
  Unknown,
  Firm_Feed_Bill_Payment,
  Firm_Feed_Calendar_Entry_Attend,
  Firm_Feed_Calendar_Entry_Reassigned,
  Firm_Feed_Calendar_Entry_Unattend,
  Firm_Feed_Clio_Connect_Bill_Viewed,
  Firm_Feed_Clio_Connect_Doc_Download,
  Firm_Feed_Clio_Connect_Invite,
  Firm_Feed_Clio_Connect_Login,
  Firm_Feed_Clio_Connect_Shared,
  Firm_Feed_Contact_Folder_Merged,
  Firm_Feed_Conversation_Create,
  Firm_Feed_Conversation_Read,
  Firm_Feed_Conversation_Reply,
  Firm_Feed_Create,
  Firm_Feed_Credit_Note,
  Firm_Feed_Damage_Create,
  Firm_Feed_Damage_Delete,
  Firm_Feed_Damage_Update,
  Firm_Feed_Destroy,
  Firm_Feed_Document_Comment_Added,
  Firm_Feed_Document_Comment_Deleted,
  Firm_Feed_Document_Comment_Edited,
  Firm_Feed_Document_Downloaded_From_Link,
  Firm_Feed_Document_Esignature_Completed,
  Firm_Feed_Document_Esignature_Sent,
  Firm_Feed_Document_Upload,
  Firm_Feed_Document_Version_Upload,
  Firm_Feed_Email_Log_Deleted,
  Firm_Feed_Folder_Comment_Added,
  Firm_Feed_Folder_Comment_Deleted,
  Firm_Feed_Folder_Comment_Edited,
  Firm_Feed_Folder_Upload,
  Firm_Feed_Invitation_Accepted,
  Firm_Feed_Item_Downloaded,
  Firm_Feed_Item_Moved,
  Firm_Feed_Item_Renamed,
  Firm_Feed_Lien_Create,
  Firm_Feed_Lien_Delete,
  Firm_Feed_Lien_Update,
  Firm_Feed_Link_Shared,
  Firm_Feed_Matter_Folder_Merged,
  Firm_Feed_Matter_Permissions_Updated,
  Firm_Feed_Matter_Protected_Fund_Create,
  Firm_Feed_Matter_Protected_Fund_Release,
  Firm_Feed_Matter_Protected_Fund_Update,
  Firm_Feed_Matter_Reassigned,
  Firm_Feed_Matter_Stage_Assigned,
  Firm_Feed_Matter_Trust_Request_Create,
  Firm_Feed_Matter_Trust_Request_Destroy,
  Firm_Feed_Matter_Trust_Request_Update,
  Firm_Feed_Matter_Update,
  Firm_Feed_Medical_Bill_Create,
  Firm_Feed_Medical_Bill_Delete,
  Firm_Feed_Medical_Bill_Update,
  Firm_Feed_Medical_Records_Request_Bills_Status_Update,
  Firm_Feed_Medical_Records_Request_Create,
  Firm_Feed_Medical_Records_Request_Delete,
  Firm_Feed_Medical_Records_Request_Records_Status_Update,
  Firm_Feed_Medical_Records_Request_Treatment_Status_Update,
  Firm_Feed_Medical_Records_Request_Update,
  Firm_Feed_Medical_Record_Create,
  Firm_Feed_Medical_Record_Delete,
  Firm_Feed_Medical_Record_Update,
  Firm_Feed_Message_Communication_Create,
  Firm_Feed_Message_Communication_Read,
  Firm_Feed_Message_Communication_Reply,
  Firm_Feed_Message_Communication_Updated,
  Firm_Feed_Phone_Log_Deleted,
  Firm_Feed_Settlement_Statement_Downloaded,
  Firm_Feed_Task_Completed,
  Firm_Feed_Task_Reassigned,
  Firm_Feed_Trust_Request_Payment,
  Firm_Feed_Update
}

public enum UserAccountState
{
  Unknown,
  Trial,
  Free,
  Paid,
  Suspended,
  Payment_Error,
  Limbo,
  Cancelled_With_Access
}

public enum UserSubscriptionType
{
  Unknown,
  Attorney,
  NonAttorney
}

public enum UtbmsCodeType
{
  Unknown,
  UtbmsTask,
  UtbmsExpense,
  UtbmsActivity
}

public enum WebHookModel
{
  Unknown,
  Activity,
  Bill,
  Calendar_Entry,
  Communication,
  Contact,
  Matter,
  Task
}

/// <summary>
/// Pending, Enabled and Suspended take 1 to 3 after Unknown at 0.
/// </summary>
public enum WebHookStatus
{
  Unknown,
  Pending,
  Enabled,
  Suspended
}
