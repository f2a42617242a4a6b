/*
 * Turns legacy clients into contact frames when contact inclusion is switched on. GetItemsAsync
 * hands the client cache over as the item stream, and ConvertItemAsync maps one client at a time.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.LandeTro.Legacy;

namespace UniversalMigrator.Extract.LandeTro.Agents;

class ClientAgent : Agent<Client, Include_Any>
{
    public required UniversalMigrator.Agents.Include_Contact Include_Contact { protected get; init; }
    public required ClientCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Client Input, QueryExtractorInputContext InputContext)
    {
        var id = GetClientId(Input.Id);

        // When the contact flag is off, this client yields nothing at all.
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // Splits the single full-name string into kind and name parts, while FullName itself
            // is still stored unchanged beside them.
            ContactPacket.ParseName(Input.FullName,
                out var kind,
                out var prefix,
                out var firstName,
                out var middleName,
                out var lastName,
                out var suffix);

            // Any Closed_At value marks the contact inactive. Updated falls back to Opened_At, so
            // a client that was never closed gets equal Created and Updated times.
            yield return new Frame<ContactPacket>
            {
                Original =
                {
                    Status = (Input.Closed_At != null) ? PacketStatus.Inactive : PacketStatus.Active,
                    Id = id,
                    Kind = kind,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = Input.FullName,
                    Prefix = prefix,
                    FirstName = firstName,
                    MiddleName = middleName,
                    LastName = lastName,
                    Suffix = suffix,
                    Created = { At = Input.Opened_At },
                    Updated = { At = Input.Closed_At ?? Input.Opened_At },
                }
            }
            .Create();
        }
    }

    /// <summary>
    /// The cache itself is enumerated as the source, and Token is not passed on to it.
    /// </summary>
    protected override IAsyncEnumerable<Client> GetItemsAsync(CancellationToken Token) => Cache;
}
