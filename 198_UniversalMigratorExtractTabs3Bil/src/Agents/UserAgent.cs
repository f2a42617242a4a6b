/*
 * Turns each legacy user into at most one user packet frame. The frame carries the split name
 * parts and the login name, and its source content holds the whole serialized record.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

/// <summary>
/// Converts each legacy login into one user packet, with its first e-mail address and phone
/// number, only when user output is enabled. The password is not carried over.
/// </summary>
class UserAgent : Agent<User, Include_Any>
{
  /// <summary>
  /// The switch that gates the output: when it is off, no user yields a packet.
  /// </summary>
  public required Include_User Include_User { protected get; init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input,
                                                                     QueryExtractorInputContext InputContext)
  {
    if(Include_User.IsEnabled())
    {
      // The three name parts come from the one full name, while FullName keeps the unsplit text.
      UserPacket.ParseName(Input.Name, out var FirstName, out var MiddleName, out var LastName);

      // The packet id is the legacy Id as text and UserName comes from User_Id. ReferenceCode is
      // passed unchanged, so a null stays null, unlike the empty-text defaults in OfficeAgent.
      yield return new Frame<UserPacket>()
                  .With(x => x.Original.Id                    = $"{Input.Id}")
                  .With(x => x.Original.ReferenceCode         = Input.ReferenceCode)
                  .With(x => x.Original.FullName              = Input.Name)
                  .With(x => x.Original.FirstName             = FirstName)
                  .With(x => x.Original.MiddleName            = MiddleName)
                  .With(x => x.Original.LastName              = LastName)
                  .With(x => x.Original.UserName              = Input.User_Id)
                  .With(x => x.Original.Email                 = Input.Email_1)
                  .With(x => x.Original.Phone                 = Input.Phone_1)
                  .With(x => x.Source.Content                 = SerializeToString(Input))
                  .Create();
    }
  }
}
