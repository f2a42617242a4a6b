using System.Text.Json;
using System.Text.Json.Serialization;
using static System.String;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// Summary row from a user list; UserId doubles as the IHasId key, so lookups and matching across
/// the migration depend on it staying unique and stable.
/// </summary>
public record UserSummaryJson
 : JsonRecord, IHasId<long>
{
 /// <summary>
 /// The account owner’s Zola ID. This will remain consistent for the lifetime of the account, and is
 /// critical for matching data to the correct account.
 /// </summary>
 [JsonPropertyName("userId")]
 public required long UserId { get; init; }

 /// <summary>
 /// The Empty initializer never takes effect because required forces callers and the deserializer
 /// to supply a value.
 /// </summary>
 [JsonPropertyName("name")]
 public required string Name { get; init; } = Empty;

 [JsonPropertyName("accountType")]
 public required UserAccountType AccountType { get; init; }

 [JsonPropertyName("invitationAccepted")]
 public required bool InvitationAccepted { get; init; }

 [JsonPropertyName("isFromImport")]
 public required bool IsFromImport { get; init; }

 /// <summary>
 /// Kept apart from IsLoginDisabled because the service reports the two flags separately, and the
 /// display shows both.
 /// </summary>
 [JsonPropertyName("isLocked")]
 public required bool IsLocked { get; init; }

 /// <summary>
 /// This determines whether users can access the account or not. It’s their authorization to log in,
 /// which is separate from whether their account is marked as active or not (<see cref="UserJson.UserActiveStatusId"/>).<br/>
 /// This may evolve to be separate to <see cref="IsLocked"/>, as the primary Zola API for disabling
 /// and re-enabling user accounts is via a separate currently-private API.
 /// </summary>
 [JsonPropertyName("isLoginDisabled")]
 public required bool IsLoginDisabled { get; init; }

 [JsonPropertyName("permissionLevel")]
 public required string PermissionLevel { get; init; }

 [JsonPropertyName("registration")]
 public required UserRegistrationType Registration { get; init; }

 [JsonPropertyName("timeZone")]
 public required string TimeZone { get; init; } = Empty;

 /// <summary>
 /// Explicit implementation keeps Id off the public surface so callers use UserId directly.
 /// </summary>
 long IHasId<long>.Id => UserId;

 public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Id.Add(UserId).Type.Add(AccountType).Data.Add(Name)
     .Status.IsLocked(IsLocked).Status.IsNotEnabled(IsLoginDisabled);
}
