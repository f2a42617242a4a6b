/*
 * Turns each user record from the cached API query into a user packet. The packet keeps the
 * serialized source record alongside the mapped fields.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Bill4Time;
using UniversalMigrator.Connectivity.Bill4Time;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Bill4Time.Agents;

#region Type

internal class UserAgent : Agent<UserJson, Include_User>
{
  #region Properties

  public required UserApiQuery Cache { protected get; init; }

  #endregion

  #region Methods

  protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext)
  {
    // Full name is built from first, middle and last name with blank parts filtered out before
    // joining. Null name, email and position fields become empty strings. Fax and Phone are both
    // filled from the mobile phone number.
    var target = new Frame<UserPacket>
    {
      Original =
      {
        Status = Status(Input.Status),
        Id = $"{Input.Id}",
        FullName = new[] { Input.Fname, Input.Mi, Input.Lname }.WhereIsNotBlank().JoinSpace(),
        FirstName = Input.Fname ?? string.Empty,
        MiddleName = Input.Mi ?? string.Empty,
        LastName = Input.Lname ?? string.Empty,
        Email = Input.Email ?? string.Empty,
        Fax = Input.MobilePhone ?? string.Empty,
        Phone = Input.MobilePhone ?? string.Empty,
        Title = Input.Position ?? string.Empty
      },
      Source = { Content = Serialize(Input) }
    };

    // Every user record yields exactly one packet, built with Create rather than the CreateIfValid
    // used for time entries.
    yield return target.Create();
  }

  /// <summary>
  /// Items come straight from the cached user query, and the token is not passed on.
  /// </summary>
  protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token)
    => Cache;

  #endregion
}

#endregion
