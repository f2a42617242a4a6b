/*
 * Immutable record for a user account, holding its id, email, lock and paid flags, callback URL,
 * role, locale and quota; Account_Id also serves as its identifier through IHasId<string>.
 */
using System.Diagnostics;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.HelloSign;

[DebuggerDisplay("{ToString()}")]
public record UserJson : JsonRecord, IHasId<string>
{
    public string? Account_Id { get; init; }

    public string? Email_Address { get; init; }

    /// <summary>
    /// These three flags are plain bools, so they read false when never set.
    /// </summary>
    public bool Is_Locked { get; init; }

    public bool Is_Paid_Hs { get; init; }

    public bool Is_Paid_Hf { get; init; }

    public string? Callback_Url { get; init; }

    public string? Role_Code { get; init; }

    public string? Locale { get; init; }

    /// <summary>
    /// Explicit implementation, so Id is reachable only through an IHasId&lt;string&gt; reference;
    /// it returns Account_Id unchanged, even when null.
    /// </summary>
    string IHasId<string>.Id => Account_Id;

    public AccountJsonQuota Quota { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Account_Id).Data.Add(Email_Address).Postfix.Add(Role_Code);
    }
}
