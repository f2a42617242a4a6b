/*
 * Turns user records read from an Advologix API query into user packets for migration. Records
 * come from the Cache query as an async sequence, and each is converted in turn. A packet is built
 * and yielded only when the user include option is enabled; it carries the mapped fields, the
 * serialized source record and metadata taken from the input.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class UserAgent : Agent<UserJson, Include_Any>
{
    public required Include_User Include_User
    {
        protected get;
        init;
    }

    public required UserApiQuery Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UserJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // The id is checked before the include test, so a record without an id throws even when
        // user output is disabled.
        string id = Input.Id ?? throw new InvalidDataException("Missing User Id!");

        if (Include_User.IsEnabled())
        {
            PacketStatus status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;
            // Each required field that is null throws InvalidDataException, which ends the
            // sequence for the remaining records.
            Frame<UserPacket> user = new Frame<UserPacket>()
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    ReferenceCode = Input.EmployeeNumber ?? throw new InvalidDataException("Missing Employee Number!"),
                    FullName = UserPacket.JoinName([Input.FirstName, Input.LastName]),
                    FirstName = Input.FirstName ?? throw new InvalidDataException("Missing First Name!"),
                    LastName = Input.LastName ?? throw new InvalidDataException("Missing Last Name!"),
                    UserName = Input.UserName ?? throw new InvalidDataException("Missing User Name!"),
                    Email = Input.Email ?? throw new InvalidDataException("Missing Email!"),
                    Fax = Input.Fax ?? throw new InvalidDataException("Missing Fax!"),
                    Phone = Input.Phone ?? throw new InvalidDataException("Missing Phone!")
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.WithMeta(Input).Create<UserPacket>();

            // At most one packet is yielded per input record.
            yield return user;
        }
    }

    /// <summary>
    /// Items are read straight from the Cache query supplied at initialization.
    /// </summary>
    protected override IAsyncEnumerable<UserJson> GetItemsAsync(CancellationToken Token) => Cache;
}
