/*
 * Builds user packets and office-participation links from users streamed out of the user cache
 * rather than from a query. Each input user can yield a user packet and an office-participant
 * link, each behind its own include setting. Both use the user's id as a string, so the link
 * refers to the matching user packet.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dravonix.Caching;
using UniversalMigrator.Extract.Dravonix.Legacy;
using UniversalMigrator.Storage;

// ReSharper disable once CheckNamespace
namespace UniversalMigrator.Extract.Dravonix.Agents;

[Common.KeepTypeName]
internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

    public required UserCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        var userId = $"{Input.Id}";

        #region "User"

        if (Include_User.IsEnabled())
        {
            string firstName = default, middleName = default, lastName = default;
            // Splits the full name into first, middle and last parts; the full name itself is
            // still stored unchanged alongside them.
            UserPacket.ParseName(Input.FullName, out firstName, out middleName, out lastName);

            yield return new Frame<UserPacket>
                {
                    Original =
                    {
                        Status = Input.IsActive ? PacketStatus.Active : PacketStatus.InActive,
                        Id = userId,
                        ReferenceCode = Input.DisplayNumber,
                        FullName = Input.FullName,
                        FirstName = firstName,
                        MiddleName = middleName,
                        LastName = lastName,
                        Email = Input.Email,
                        Fax = Input.Fax,
                        Phone = Input.Phone
                    }
                }
                .Create();
        }

        #endregion

        #region "User - OfficeParticipant"

        if (Include_OfficeParticipatingUser.IsEnabled())
        {
            var userTable = MigrationDbContextTables.UserPacket;

            // The aggregate id is built from the user table and user id, giving one office link
            // per input user. The participant type is that same user table, and the office id
            // comes from passing the legacy office id through GetOfficeId.
            yield return new Frame<OfficeParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(userTable, userId),

                        Office =
                        {
                            Id = GetOfficeId(Input.OfficeId)
                        },

                        Participant =
                        {
                            Type = userTable,
                            Id = userId
                        }
                    }
                }
                .CreateIfValid();
        }

        #endregion
    }

    /// <summary>
    /// Overrides the item source so users are enumerated from the injected cache as an
    /// IAsyncEnumerable&lt;User&gt;; the cancellation token is not passed on to it.
    /// </summary>
    protected override IAsyncEnumerable<User> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
