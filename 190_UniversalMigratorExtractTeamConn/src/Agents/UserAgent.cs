/*
 * Turns each legacy User into a user packet whose name fields come from the linked contact and
 * whose email comes from that contact's default email. The contact and email caches are injected
 * and looked up by id. The raw record is serialized as the source content. Nothing is emitted when
 * the user include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TeamConnect.Legacy;
using UniversalMigrator.Storage;
using static System.String;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class UserAgent : Agent<User, Include_Any>
{
    public required Include_User      Include_User      { protected get; init; }
    public required ContactCache      Contacts          { protected get; init; }
    public required AddressEmailCache Emails            { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
    {
        string Id = GetUserId(Input.Id);

        if (Include_User.IsEnabled())
        {
            string FirstName  = Empty;
            string MiddleName = Empty;
            string LastName   = Empty;
            long?  EmailId    = null;

            // If the contact cache has no ById map or no entry for Contact_Id, all three names
            // stay empty and EmailId stays null.
            if (Contacts.ById?.TryGetValue(Input.Contact_Id) is { } Contact)
            {
                FirstName = Contact.FirstName;
                MiddleName = Contact.MiddleName;
                LastName = Contact.LastName;
                EmailId = Contact.Default_Email_Id;
            }

            // The ?? makes the email empty whenever the cache, the looked-up entry or its address
            // is null.
            string Email = Emails.ById?.TryGetValue(EmailId)?.EmailAddressname ?? Empty;

            yield return new Frame<UserPacket>
            {
                Original =
                {
                    Status     = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted,
                    Id         = Id,
                    FirstName  = FirstName,
                    MiddleName = MiddleName,
                    LastName   = LastName,
                    UserName   = Input.Username,
                    Email      = Email
                },

                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.WithMeta(Input, TargetTimeZone).Create();
        }
    }
}
