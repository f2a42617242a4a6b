/*
 * Gathers the legacy column names as compile-time string constants, one per column. Because they
 * are const, each value is copied into the code that uses it when that code is compiled, so
 * changing one means its users must be rebuilt.
 */
namespace UniversalMigrator.Connectivity.Time59.Legacy;

/// <summary>
/// Column names of the legacy database objects. The original names are not in this repository;
/// each value is its own name.
/// </summary>
internal static class Properties
{
    /// <summary>
    /// nameof makes each value the identifier exactly as written, case and underscores included, so
    /// renaming a constant also changes the column name it holds; the list is kept in alphabetical
    /// order.
    /// </summary>
    public const string Active = nameof(Active);
    public const string ActivityId = nameof(ActivityId);
    public const string ActivityNoteId = nameof(ActivityNoteId);
    public const string Class = nameof(Class);
    public const string ContactId = nameof(ContactId);
    public const string Date = nameof(Date);
    public const string Description = nameof(Description);
    public const string Duration = nameof(Duration);
    public const string Email = nameof(Email);
    public const string FirstName = nameof(FirstName);
    public const string Free = nameof(Free);
    public const string LastName = nameof(LastName);
    public const string MatterId = nameof(MatterId);
    public const string Message = nameof(Message);
    public const string Name = nameof(Name);
    public const string Overriden = nameof(Overriden);
    public const string Password = nameof(Password);
    public const string Phone_Fax = nameof(Phone_Fax);
    public const string Phone_Work = nameof(Phone_Work);
    public const string Taxable = nameof(Taxable);
    public const string TimekeeperId = nameof(TimekeeperId);
    public const string TimerUserId = nameof(TimerUserId);
    public const string Timestamp = nameof(Timestamp);
    public const string UserId = nameof(UserId);
    public const string UserName = nameof(UserName);
    public const string Utbms_Activity = nameof(Utbms_Activity);
    public const string Utbms_Task = nameof(Utbms_Task);
}
