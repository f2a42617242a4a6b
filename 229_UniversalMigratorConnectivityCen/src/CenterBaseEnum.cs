namespace UniversalMigrator.Connectivity.CenterBase;

/// <summary>
/// Represents the different data types that can be used for a field in a data structure.
/// </summary>
public enum FieldDefinitionDataType
{
    /// <summary>
    /// Represents an unknown field data type.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Represents a text field data type.
    /// </summary>
    Text = 1,

    /// <summary>
    /// Represents a yes/no field data type.
    /// </summary>
    YesNo = 2,

    /// <summary>
    /// Represents a yes/no-text field data type.
    /// </summary>
    YesNoText = 3,

    /// <summary>
    /// Represents a lookup field data type.
    /// </summary>
    Lookup = 4,

    /// <summary>
    /// Represents a label field data type.
    /// </summary>
    Label = 5,

    /// <summary>
    /// Represents a color field data type.
    /// </summary>
    Color = 6,

    /// <summary>
    /// Represents a selector field data type.
    /// </summary>
    Selector = 7,

    /// <summary>
    /// Represents a date-time field data type.
    /// </summary>
    DateTime = 8,

    /// <summary>
    /// Represents a date field data type.
    /// </summary>
    Date = 9,

    /// <summary>
    /// Represents a memo field data type.
    /// </summary>
    Memo = 10,

    /// <summary>
    /// Represents a numeric field data type.
    /// </summary>
    Numeric = 11,

    /// <summary>
    /// Represents an address field data type.
    /// </summary>
    Address = 12,

    /// <summary>
    /// Represents an email address field data type.
    /// </summary>
    EmailAddress = 13,

    /// <summary>
    /// Represents a phone number field data type.
    /// </summary>
    PhoneNumber = 14,

    /// <summary>
    /// Represents a URL field data type.
    /// </summary>
    Url = 15,

    /// <summary>
    /// Represents a scheduled users field data type.
    /// </summary>
    ScheduledUsers = 16,

    // The data type names the agents read, beside the names above: the same types under the
    // names the service sends for them (enums travel as their names), and the types only those
    // names cover.
    TextLine = Text,
    TextBlock = Memo,
    Boolean = YesNo,
    Decimal = Numeric,
    PostalAddress = Address,
    Postal = Address,
    Email = EmailAddress,
    Email_Address = EmailAddress,
    Phone = PhoneNumber,
    Phone_Number = PhoneNumber,
    Web = Url,
    WebAddress = Url,
    WebSite = Url,
    Web_Address = Url,
    Number = 17,
    SingleSelect = 18,
    MultiSelect = 19,
    LookupSingleSelect = 20,
    ParentIds = 21,
    PncActive = 22,
    PncDate = 23,
    PncStatus = 24,
    PncType = 25
}

/// <summary>
/// Represents the status of a database record.
/// </summary>
public enum RecordStatus
{
    /// <summary>
    /// Represents an active record status.
    /// </summary>
    Active = 0,

    /// <summary>
    /// Represents an inactive record status.
    /// </summary>
    Inactive = 1,

    /// <summary>
    /// Represents any record status.
    /// </summary>
    Any = 2
}

/// <summary>
/// Represents the type of a file system entry.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
public enum FileSystemEntryJsonType
{
    /// <summary>
    /// Represents an unknown file system entry type.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Represents a folder file system entry type.
    /// </summary>
    Folder = 1,

    /// <summary>
    /// Represents an email file system entry type.
    /// </summary>
    Email = 2,

    /// <summary>
    /// Represents an attachment file system entry type.
    /// </summary>
    Attachment = 3
}
