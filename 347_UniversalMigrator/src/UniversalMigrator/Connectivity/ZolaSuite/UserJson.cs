using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// Wire shape of one user account, used both when reading a user and as the payload of a details
/// request; property names must match the JSON keys exactly.
/// </summary>
public record UserJson
 : JsonRecord
{
 [JsonPropertyName("firmId")]
 public required long FirmId { get; init; }

 [JsonPropertyName("firmName")]
 public required string FirmName { get; init; }

 [JsonPropertyName("userAccountTypeId")]
 public required UserAccountType UserAccountTypeId { get; init; }

 /// <summary>
 /// <see cref="UserActiveType.Active"/> ou <see cref="UserActiveType.Inactive"/>. This determines
 /// whether the user is active or not, which can be used to control access to the account.<br/>
 /// See also <see cref="UserSummaryJson.IsLoginDisabled"/>.
 /// </summary>
 [JsonPropertyName("userActiveStatusId")]
 public required UserActiveType UserActiveStatusId { get; init; }

 /// <summary>
 /// The integration between Zola and NetDocuments must be purchased seperatly and activated on an account-by-account basis.
 /// </summary>
 [JsonPropertyName("netDocumentsEnabled")]
 public bool? NetDocumentsEnabled { get; init; }

 [JsonPropertyName("userId")]
 public long? UserId { get; init; }

 [JsonPropertyName("userCity")]
 public string? UserCity { get; init; }

 [JsonPropertyName("userEmailAddress")]
 public string? UserEmailAddress { get; init; }

 [JsonPropertyName("userFirstName")]
 public string? UserFirstName { get; init; }

 [JsonPropertyName("userLastName")]
 public string? UserLastName { get; init; }

 [JsonPropertyName("userInitial")]
 public string? UserInitial { get; init; }

 /// <summary>
 /// The password fields are optional and null unless a password change is being sent; they are
 /// never shown in the debugger display.
 /// </summary>
 [JsonPropertyName("userNewPassword")]
 public string? UserNewPassword { get; init; }

 [JsonPropertyName("userOldPassword")]
 public string? UserOldPassword { get; init; }

 [JsonPropertyName("userSmsNumber")]
 public string? UserSmsNumber { get; init; }

 [JsonPropertyName("userTitle")]
 public string? UserTitle { get; init; }

 /// <summary>
 /// Only the id, email and active status are shown, so UserId may print as empty when the service
 /// omits it.
 /// </summary>
 public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
    base.GetDebuggerDisplayBuilder(Builder).Id.Add(UserId).Data.Add(UserEmailAddress).Status.Add(UserActiveStatusId);
}
