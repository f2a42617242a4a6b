/*
 * Turns each legacy User row into at most one UserPacket frame on an async stream, and yields
 * nothing when Include_User reports disabled. The row's Id goes through GetUserId, IsActive picks
 * the status, and both timestamps are moved into the target time zone.
 */
using System.Collections.Generic;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Dalriro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Dalriro.Agents;


internal class UserAgent : Agent<User, Include_Any>
{
    /// <summary>
    /// Set at initialization and read only inside this class, so callers configure it but cannot
    /// query it.
    /// </summary>
    public required Include_User Include_User
    {
        protected get;
        init;
    }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        var id = GetUserId(Input.Id);


        if (Include_User.IsEnabled())
        {
            // True maps to Active and false to Deactivated.
            var status = Input.IsActive
                ? PacketStatus.Active
                : PacketStatus.Deactivated;

            var original = new Frame<UserPacket>
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    FullName = Input.Name,
                    FirstName = Input.FirstName,
                    MiddleName = Input.MiddleName,
                    LastName = Input.LastName,
                    UserName = Input.Login,
                    Email = Input.Email,
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value)
                    }
                }
            }.Create();


            yield return original;
        }
    }
}
