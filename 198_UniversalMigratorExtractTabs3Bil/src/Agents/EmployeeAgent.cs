/*
 * Turns each cached Employee into a UserPacket frame, but only when the Include_User option is
 * enabled. The employee's name is split into first, middle and last parts while the full name is
 * also kept, and the raw record is serialized into the frame's source content. Items come straight
 * from the EmployeeCache rather than from the base agent's query.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Tabs3Billing.Caching;
using UniversalMigrator.Extract.Tabs3Billing.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3Billing.Agents;

class EmployeeAgent : Agent<Employee, Include_Any>
{
  public required Include_User Include_User { protected get; init; }
  public required EmployeeCache Cache       { protected get;  init; }

  protected override async IAsyncEnumerable<object> ConvertItemAsync(Employee Input,
                                                                     QueryExtractorInputContext InputContext)
  {
    // When the user option is disabled, this employee yields nothing.
    if(Include_User.IsEnabled())
    {
      UserPacket.ParseName(Input.Name, out var FirstName, out var MiddleName, out var LastName);

      // The employee-level id is combined with "user" by Frame.AggregateId to form the packet id.
      var Id = Frame.AggregateId($"{Input.Id}");

      yield return new Frame<UserPacket>()
                  .With(x => x.Original.Status                = Input.IsActive? PacketStatus.Active : PacketStatus.Archived)
                  .With(x => x.Original.Id                    = Frame.AggregateId(Id, "user"))
                  .With(x => x.Original.ReferenceCode         = Input.Initials)
                  .With(x => x.Original.FullName              = Input.Name)
                  .With(x => x.Original.FirstName             = FirstName)
                  .With(x => x.Original.MiddleName            = MiddleName)
                  .With(x => x.Original.LastName              = LastName)
                  .With(x => x.Original.UserName              = Input.UserName)
                  .With(x => x.Source.Content                 = SerializeToString(Input))
                  .Create();
    }
  }

  /// <summary>
  /// The cache itself is the item source, so the token is not passed to any query here.
  /// </summary>
  protected override IAsyncEnumerable<Employee> GetItemsAsync(CancellationToken Token)
    => Cache;
}
