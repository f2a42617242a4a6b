/*
 * Turns legacy users into UserPacket frames when Include_User is enabled, reading them from
 * UserCache instead of the default item source. Name parts, phone, email, fax, prefix and title
 * come from the linked contact in ContactCache where present, with parts parsed from the user's
 * own name as fallback for the three name fields. Active users get Normal status and the rest
 * Disabled, so inactive users are still emitted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;
using User = UniversalMigrator.Storage.UserPacket;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class UserAgent : Agent<UniversalMigrator.Extract.FilePro.Legacy.User, Include_Any>
{
    public required Include_User Include_User
    {
        protected get;
        init;
    }

    /// <summary>
    /// GetItemsAsync returns this directly as the stream of users to convert.
    /// </summary>
    public required UserCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Looked up by each user's ContactId to fill in name and contact details.
    /// </summary>
    public required ContactCache Contacts
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(UniversalMigrator.Extract.FilePro.Legacy.User Input, QueryExtractorInputContext InputContext)

    {
        // Users without an id get a random GUID so the packet always has one.
        string id = Input.Id ?? RandomHelper.Guid();
        if (FlagOptions.IsEnabled(Include_User, false))
        {
            string FullName = Input.Name;
            // The parsed parts only serve as fallbacks behind the contact's own name fields below.
            User.ParseName(FullName, out string? FirstNameFromUserName, out string? MiddleNameFromUserName, out string? LastNameFromUserName);

            // A missing contact gives null, so every Contact?. read below yields null and only the
            // parsed name parts remain as candidates.
            Contact? Contact = Contacts.ById.TryGetValue(Input.ContactId, null);
            // Candidates are listed in priority order, contact field first; e.g. a contact with a
            // blank Name_First and a name parsed to first name Ann gives FirstName Ann, and with
            // no candidate left the result is null.
            string? FirstName = new[] { Contact?.Name_First, FirstNameFromUserName }.WhereIsNotBlank().Coalesce();
            string? MiddleName = new[] { Contact?.Name_Middle, MiddleNameFromUserName }.WhereIsNotBlank().Coalesce();
            string? LastName = new[] { Contact?.Name_Last, LastNameFromUserName }.WhereIsNotBlank().Coalesce();
            string? Email = new[] { Contact?.Email }.WhereIsNotBlank().Coalesce();
            string? Fax = new[] { Contact?.Phone_Fax }.WhereIsNotBlank().Coalesce();
            // Work phone is preferred over mobile, and mobile over home.
            string? Phone = new[] { Contact?.Phone_Work, Contact?.Phone_Mobile, Contact?.Phone_Home }.WhereIsNotBlank().Coalesce();
            string? Prefix = new[] { Contact?.Name_Prefix }.WhereIsNotBlank().Coalesce();
            // The contact's Title is preferred over its Custom_Occupation.
            string? Title = new[] { Contact?.Title, Contact?.Custom_Occupation }.WhereIsNotBlank().Coalesce();

            yield return new Frame<User>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Normal : PacketStatus.Disabled,
                    Id = id,
                    ReferenceCode = Input.ReferenceCode,
                    FullName = FullName,
                    Prefix = Prefix,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    UserName = Input.UserName,
                    Email = Email,
                    Fax = Fax,
                    Phone = Phone,
                    Title = Title,
                },
                Source = { Content = SerializeToString(Input) }
            }.Create();
        }
    }

    /// <summary>
    /// Replaces the default item source with UserCache; the token is not consulted here.
    /// </summary>
    protected override IAsyncEnumerable<UniversalMigrator.Extract.FilePro.Legacy.User> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
