/*
 * Holds a user record keyed by a long id: its contact id, name parts, initials, inactive flag and
 * email.
 */
namespace UniversalMigrator.Connectivity.RocketMatter;

public record UserJson : LongJsonBase
{
    public long ContactId
    {
        get => field;
        init;
    }

    public string FullName
    {
        get => field;
        init;
    }

    public string FirstName
    {
        get => field;
        init;
    }

    public string MiddleName
    {
        get => field;
        init;
    }

    public string LastName
    {
        get => field;
        init;
    }

    public string Initials
    {
        get => field;
        init;
    }

    public bool IsInactive
    {
        get => field;
        init;
    }

    /// <summary>
    /// Only Email has a default, the empty string, so it is non-null when the JSON leaves it out.
    /// The other strings have no default.
    /// </summary>
    public string Email
    {
        get => field;
        init;
    } = string.Empty;

    /// <summary>
    /// Adds FullName to the base debugger display, so an inspected user shows the base display
    /// followed by its full name.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(FullName);
    }
}
