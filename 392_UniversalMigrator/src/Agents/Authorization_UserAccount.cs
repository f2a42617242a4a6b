/*
 * A user name and password pair, built from a tuple by conversion or factories and written back
 * out as an enabled CSV row.
 */
namespace UniversalMigrator.Agents;

public partial record Authorization_UserAccount
    : DisplayRecord
{
    public string? UserName { get; init; }
    public string? Password { get; init; }

    /// <summary>
    /// Lets callers pass ("bob", "secret") where an account is expected; this and FromValueTuple
    /// both funnel into From.
    /// </summary>
    public static implicit operator Authorization_UserAccount((
        string? UserName, string? Password) Input)
            => From(Input);

    public static Authorization_UserAccount FromValueTuple((
        string? UserName, string? Password) Input)
            => From(Input);

    /// <summary>
    /// Copies both fields as given, nulls included; unlike ToUserAccount, it does no blank check.
    /// </summary>
    public static Authorization_UserAccount From((
        string? UserName, string? Password) Input)
            => new() {
                UserName = Input.UserName,
                Password = Input.Password,
            };

    public Authorization_UserAccount() {}
}

public static partial class Authorization_UserAccountExtensions
{
    /// <summary>
    /// Marks the row enabled with the True text and clears Notes, so only the name and password
    /// carry over from the account.
    /// </summary>
    public static UserCsv ToCsv(this Authorization_UserAccount Input)
        => new() {
            Enabled = HumanCsvs.True,
            Notes = null,

            UserName = Input.UserName,
            Password = Input.Password,
        };
}
