namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// Unknown is member zero in every enum here, so unassigned fields and default values read as
/// Unknown.
/// </summary>
enum Contact_Category
{
    Unknown,
    Category_0,
    Category_1,
    Category_2,
    Category_3,
    Category_4,
    Category_5,
    Category_6,
    Category_7,
    Category_8,
    Category_9,
    Category_10,
}

enum MaritalStatus
{
    Unknown,
    Unknown_M,
    Unknown_L,
    Unknown_D,
    Unknown_W,
    Unknown_E,
    Unknown_N,
    Unknown_Y,
}

/// <summary>
/// Members take numbers by position; reordering changes any value cast or stored as int.
/// </summary>
enum MatterTaskEntryStatus
{
    Unknown,
    Completed,
    Incomplete,
    Unknown_W,
    Unknown_A,
}

enum ReceiptStatus
{
    Unknown,
    Status_0,
    Status_1,
    Status_2,
    Status_3,
    Status_4,
    Status_5,
}

enum Sponsor_Id
{
    Unknown,
    UnknownE,
    UnknownS,
}

// A repeat of TaskEntryType: the built copy, with its source values, stands in TaskEntry.cs.
#if TASKENTRYTYPE_REPEAT
enum TaskEntryType
{
    Unknown,
    Task,
    Unknown_O,
    Unknown_D,
}
#endif
