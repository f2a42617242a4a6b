/*
 * Turns each legacy user, read from the user cache instead of a query, into a user packet and
 * three rate class participation packets. Each group has its own include option. The user id is
 * computed once and used by all of them.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents
{
  internal class UserAgent : Agent<
    Legacy.User,
    UniversalMigrator.Agents.Include_Any
  >
  {
    public required Include_User Include_User { protected get; init; }
    public required Include_RateClassParticipatingUser Include_RateClassParticipatingUser { protected get; init; }
    public required UserCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
      Legacy.User Input,
      QueryExtractorInputContext InputContext
    )
    {
      string id = GetUserId(Input.Id);
      // The user packet table name becomes the participant type, so each rate packet points back
      // to the user packet.
      string type = MigrationDbContextTables.UserPacket;

      if (Include_User.IsEnabled())
      {
        UserPacket.ParseName(Input.FullName, out string firstName, out var middleName, out var lastName);

        yield return new Frame<UserPacket>
        {
          Original =
          {
            Status = Input.IsDeleted ?
              Storage.PacketStatus.NotAvailable :
              Storage.PacketStatus.Available,
            Id = id,
            ReferenceCode = Input.ReferenceCode,
            FirstName = firstName,
            MiddleName = middleName,
            LastName = lastName,
            Email = Input.Email,
            Title = Input.Title,
          },
          Source =
          {
            Content = SerializeToString(Input.Raw_Content),
          }
        }.Create();
      }

      // Exactly three packets are emitted, one per rate slot, with no filtering, so even a zero
      // rate gets one.
      if (Include_RateClassParticipatingUser.IsEnabled())
      {
        (int RateClassId, decimal HourlyRate)[] rates = [
          (1, Input.Rate1),
          (2, Input.Rate2),
          (3, Input.Rate3)];

        foreach ((int rateClassId, var hourlyRate) in rates)
        {
          // Each id joins the user id with the slot number, so Rate2 gives the user id plus "2"
          // and the three ids stay distinct. The same slot number is used to look up the rate
          // class id.
          yield return new Frame<RateClassParticipatingEntityPacket>
          {
            Original =
            {
              Id = Frame.AggregateId(id, $"{rateClassId}"),
              HourlyRate = hourlyRate,
              RateClass = { Id = GetRateClassId(rateClassId) },
              Participant =
              {
                Type = type,
                Id = id
              }
            }
          }.Create();
        }
      }
    }

    protected override IAsyncEnumerable<Legacy.User> GetItemsAsync(CancellationToken Token) => Cache;
  }
}
