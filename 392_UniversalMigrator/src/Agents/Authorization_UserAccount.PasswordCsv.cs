/*
 * Turns a CSV user row into an account only when both the name and the password are filled in.
 */
namespace UniversalMigrator.Agents;

public static partial class Authorization_UserAccountExtensions
{
    public static Authorization_UserAccount? ToUserAccount(this UserCsv Input)
    {
        Authorization_UserAccount? result = default;

        // A row missing either field gives null rather than a half-filled account; UserName "bob"
        // with a blank Password returns null.
        if (Input.UserName.IsNotBlank()
            && Input.Password.IsNotBlank())
        {
            result = new() {
                UserName = Input.UserName,
                Password = Input.Password,
            };
        }

        return result;
    }
}
