/*
 * Stores one user as a row typed by its JSON source, with name, email, role, sign-in count,
 * picture link, and firm and inviter ids.
 */
using Microsoft.EntityFrameworkCore;

using static UniversalMigrator.Connectivity.Lawmatics.UserJson;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class UserStorage : StorageBase<UserJson>
{
    public required string? Name { get; set; }

    public required string? Email { get; set; }

    public required string? Role { get; set; }

    public required long? Sign_In_Count { get; set; }

    public required string? Profile_Pic_Url { get; set; }

    public required string? Current_Firm_Id { get; set; }

    public required string? Invited_By_Id { get; set; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Debugger text shows the role as the type, then the name as data, then the email as a
        // postfix.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(this.Role).Data.Add(this.Name).Postfix.Add(this.Email);
    }
}
