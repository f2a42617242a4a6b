using System.Text.Json;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Valravik
{
  /// <summary>
  /// <para>
  /// Identifies the specific kind of custom field rendering a definition uses for presentation.
  /// </para>
  /// </summary>
  public enum CustomFieldDefinitionJsonTypeControl
  {
    /// <summary>The definition uses a type control that is not recognized.</summary>
    Unknown,
    Alphabetic,
    AppointmentType,
    CaseNoteTopic,
    /// <summary>A toggle; either on or off.</summary>
    Checkbox,
    CreditAccount,
    /// <summary>A date in local format; may not contain any values that can be interpretted as a time.</summary>
    Date,
    Debit,
    DocumentCategory,
    HowResolved,
    Insurance,
    UserMiniDirectory,
    /// <summary>An amount of money, in the currency used by the account.</summary>
    Money,
    Name,
    NegotiationKind,
    /// <summary>A numeric value, that will be treated as decimal number, possibly including precision.</summary>
    Number,
    PaidBy,
    PaidTo,
    PartyRole,
    Prefix,
    ProviderRole,
    ProviderSpeciality,
    Rating,
    HowReviewed,
    ReviewType,
    StaffName,
    StaffGroup,
    State,
    Suffix,
    /// <summary>A time, localized according to locale; may not include date information, does not include timezone information.</summary>
    Time,
    TimeCalled,
    ValueCode,
    /// <summary>A toggle that supported more states than simply on or off. The labels for the yes and no states are customizable.</summary>
    YesNo,
    FileType,
    FilePath,
    /// <summary>A text value that is rendered and linked to a website.</summary>
    EditableHyperlink,
    CompanionGroup,
    Class,
    IdCode,
    Gender,
    Document,
    Task,
    /// <summary>A combination of date and time. The time may not include timezone information.</summary>
    DateWithTime,
    // The service's control names that the matter custom field definition agent switches on.
    vImageBox,
    vInputBox,
    vCheckBox,
    vDateBox,
    vPresetDropDown,
    vTextArea,
    vPresetMulti,
    vStatusList,
    vNumberBox,
    vWebSite,
    vPhone,
    vFax,
    vMask,
    vInt,
    vBinary,
    vTinyLink,
    vPercentage,
    vLocation,
    vRegNum,
    vTimeBox,
    vTimeBox2,
    vYesNo,
    vTinyString,
    vTinyString2,
    vLink,
    vEmail,
    vDateTime,
    vUser,
    vContact,
  }

  /// <summary>
  /// Open or closed state of a case; Unknown is the default zero value when no state is given.
  /// </summary>
  public enum MatterJsonCaseStatus
  {
    /// <summary>
    /// Zero value, so a default or unset status reads as Unknown.
    /// </summary>
    Unknown,
    Open,
    Closed,
  }

  /// <summary>
  /// Kind of note attached to a case; Email is the default zero value, so an unset field reads as
  /// Email.
  /// </summary>
  public enum MatterNoteJsonType
  {
    Email,
    General,
    TextMessage,
    Value
  }
}
