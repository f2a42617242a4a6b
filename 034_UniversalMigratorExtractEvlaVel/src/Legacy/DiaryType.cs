namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// Type of diary/calendar entry in EvlaVel.
/// </summary>
internal enum DiaryType
{
    /// <summary>Unknown diary type.</summary>
    Unknown = 0,

    /// <summary>Generic action/task.</summary>
    Action = 1,

    /// <summary>Action with fixed date.</summary>
    Action_Fixed_Date = 2,

    /// <summary>Appointment/meeting.</summary>
    Appointment = 3,

    /// <summary>General note.</summary>
    Note = 4,

    /// <summary>Reminder.</summary>
    Reminder = 5,

    /// <summary>Email communication.</summary>
    Communication_Email = 6,

    /// <summary>Phone call communication.</summary>
    Communication_Phone = 7,

    /// <summary>Dictated note.</summary>
    Dictation = 8,

    /// <summary>Document signed notification.</summary>
    Document_Signed = 9,

    /// <summary>Statute of limitations date.</summary>
    Date_Statute = 10,

    /// <summary>Critical date (deadline).</summary>
    Date_Critical = 11,

    /// <summary>Court date.</summary>
    Date_Court = 12,

    /// <summary>Postal mail communication.</summary>
    Communication_PostalMail = 13,

    /// <summary>Check request.</summary>
    CheckRequest = 14,

    /// <summary>Photo ID record.</summary>
    PhotoId = 15,

    /// <summary>Other ID record.</summary>
    OtherId = 16,

    /// <summary>Corporate ID record.</summary>
    CorporateId = 17,

    /// <summary>SMS communication.</summary>
    Communication_Sms = 18
}
