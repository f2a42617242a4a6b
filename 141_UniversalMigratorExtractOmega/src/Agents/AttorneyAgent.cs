/*
 * Turns each legacy attorney row into a user packet. When the user include setting is disabled, it
 * yields nothing for that row.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Omega.Legacy;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class AttorneyAgent : Agent<Attorney, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Attorney Input,
        QueryExtractorInputContext InputContext)
    {
        // The id keeps the Attorney prefix, so any other agent that refers to this attorney must
        // build its id with GetAttorneyId.
        var Id = GetAttorneyId(Input.Id);

        if (Include_User.IsEnabled())
        {
            // The full name is split into first, middle and last parts, and the unsplit full name
            // is kept as well.
            UserPacket.ParseName(Input.FullName, out var FirstName, out var MiddleName, out var LastName);

            var Output = new Frame<UserPacket>();

            // Inactive attorneys still become users, only with Inactive status; the legacy RowId
            // is stored as the reference code.
            Output.Original.Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
            Output.Original.Id = Id;
            Output.Original.ReferenceCode = $"{Input.RowId}";
            Output.Original.FullName = Input.FullName;
            Output.Original.FirstName = FirstName;
            Output.Original.MiddleName = MiddleName;
            Output.Original.LastName = LastName;

            yield return Output.Create();
        }
    }
}
