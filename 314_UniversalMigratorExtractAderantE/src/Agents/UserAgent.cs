/*
 * Turns each legacy user record into one user packet, taking name and email from the linked
 * contact when one is found. GetItemsAsync passes on every cached user. ConvertItemAsync yields
 * nothing when the user include switch is off, and otherwise exactly one packet.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Include = UniversalMigrator.Agents.Include_Any;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

using AderantExpert = UniversalMigrator.Extract.AderantExpert.Legacy;

/// <summary>
/// <para>Converts <see cref="AderantExpert.User"/> to <see cref="UniversalMigrator.Storage.UserPacket"/>.</para>
/// </summary>
internal class UserAgent : Agent<AderantExpert.User, Include>
{
    /// <summary>
    /// <para>Controls whether user entities should be imported.</para>
    /// </summary>
    public required Include_User Include_User
    {
        protected get;
        init;
    }
    /// <summary>
    /// <para>Provides access to <see cref="AderantExpert.User"/> records.</para>
    /// </summary>
    public required UserCache Cache
    {
        protected get;
        init;
    }
    /// <summary>
    /// <para>Provides access to <see cref="AderantExpert.Contact"/> records.</para>
    /// </summary>
    public required ContactCache Contacts
    {
        protected get;
        init;
    }
    protected override async IAsyncEnumerable<object?> ConvertItemAsync(AderantExpert.User Input, QueryExtractorInputContext InputContext)
    {
        var Id = $"{Input.Id}";

        // The check ignores Input, so when it is disabled no user produces a packet at all.
        if (!Include_User.IsEnabled())
        {
            yield break;
        }

        // These values come from NullStringAsEmpty with no argument. They stay in the packet when
        // no contact matches Input.ContactId.
        var FullName = Invariably.NullStringAsEmpty();
        var FirstName = Invariably.NullStringAsEmpty();
        var MiddleName = Invariably.NullStringAsEmpty();
        var LastName = Invariably.NullStringAsEmpty();
        var Email = Invariably.NullStringAsEmpty();

        var Title = Input.Title;
        var Login = Input.Login;
        var Fax = Input.Fax;
        var Phone = Input.Phone;

        var ReferenceCode =Input.ReferenceCode;

        // TryGetValue here gives null for an id that is absent, which the check below handles.
        var Contact = Contacts.ById.TryGetValue(Input.ContactId);

        if (Contact is not null)
        {
            // Contact values are copied as they are, without passing through NullStringAsEmpty.
            FullName = Contact.FullName;
            FirstName = Contact.FirstName;
            MiddleName = Contact.MiddleName;
            LastName = Contact.LastName;
            Email = Contact.Email;
        }

        // IsActive true maps to Active and false to Inactive. Created and Updated times come from
        // the user record, not the contact.
        yield return new Frame<UserPacket>()
        {
            Original =
            {
                Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                Id = Id,
                ReferenceCode = ReferenceCode,
                FullName = FullName,
                FirstName = FirstName,
                MiddleName = MiddleName,
                LastName = LastName,
                UserName = Login,
                Email = Email,
                Fax = Fax,
                Phone = Phone,
                Title = Title,
                Created =
                {
                    At = Input.Created_At,
                },
                Updated =
                {
                    At = Input.Updated_At,
                },
            },
        }.Create();
    }
    /// <summary>
    /// Inactive users are not filtered out here; they still get a packet, marked Inactive.
    /// </summary>
    protected override IAsyncEnumerable<AderantExpert.User> GetItemsAsync(CancellationToken Token) => Cache;
}
