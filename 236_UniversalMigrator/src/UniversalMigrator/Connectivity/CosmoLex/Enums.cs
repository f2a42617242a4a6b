using System.Text.Json.Serialization;


namespace UniversalMigrator.Connectivity.CosmoLex
{
  public enum ActivityJsonBillingStatus
  {
    Unknown = 0,
    Billable = 1,
    NonBillable = 2,
    NoCharge = 3
  }

  public enum ActivityJsonExtendedType
  {
    Unknown = 0, 
    Time = 1, 
    SoftCost = 2, 
    HardCost = 3
  }

  public enum ActivityJsonType
  {
    Unknown = 0,
    Time = 1,
    Expense = 2
  }

  public enum CustomFieldDefinitionRenderer
  {
    Unknown = 0,
    String_SingleLine = 1,
    String_MultiLine = 2,
    Url = 3,
    PickList = 4,
    Date = 5,
    Money = 6,
    Number = 7,
    OptionList = 8,
    Contact = 9,
    // A renderer that callers name and the list above lacks.
    DropdownContactCategory,
    // The names that callers at another version use for the renderers above.
    TextArea = String_MultiLine,
    TextUrl = Url,
    DropdownPreset = PickList,
    TextLinePreset = OptionList,
    TextLineContactId = Contact,
  }

  public enum CustomFieldParentType
  {
    Unknown = 0,
    Contact = 1,
    Matter = 2,
    // The names that callers at another version use for the parents above.
    Contacts = Contact,
    Matters = Matter,
  }

  /// <summary>
  /// JobJsonState has no member with value 3, so a 3 read from the service casts to an unnamed
  /// state rather than failing.
  /// </summary>
  public enum JobJsonState 
  {
    Unknown = 0,
    Entered = 1,
    Running = 2,
    Success = 4
  }

  public enum TaskEntryPriority
  {
    /// <summary>
    /// Unknown is -1 here, so a default(TaskEntryPriority) of 0 reads as Low, not Unknown.
    /// </summary>
    Unknown = -1,
    Low = 0,
    Medium = 1,
    High = 2
  }

  public enum TaskEntryStatus
  {
    /// <summary>
    /// A default(TaskEntryStatus) of 0 reads as NotStarted, not Unknown.
    /// </summary>
    Unknown = -1,
    NotStarted = 0,
    InProgress = 1,
    Completed = 2,
    // The names that callers at another version use for the statuses above.
    New = NotStarted,
    Open = InProgress,
    Complete = Completed,
  }
}
