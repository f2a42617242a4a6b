/*
 * Converts each legacy email-address row into one email address packet frame, but only when
 * contact email addresses are included. The row's type is looked up in the type cache for its
 * subject and display order. A location is parsed from that subject. The address is marked primary
 * when its id equals the owning contact's default email id from the contact cache. Nothing is
 * yielded for the row when the include is disabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class AddressEmailAgent : Agent<Legacy.AddressEmail, Include_Any>
{
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required AddressEmailTypeCache Types { protected get; init; }
    public required ContactCache Contacts { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.AddressEmail Input, QueryExtractorInputContext InputContext)
    {
        await ValueTask.CompletedTask;

        var Id = GetAddressEmailId(Input.Id);

        if(Include_ContactEmailAddress.IsEnabled())
        {
            var Subject = Legacy.AddressEmailTypes.Firm.Subject;
            long? DisplayOrder = null;

            // When ById is null or has no entry for the type, the firm subject is kept and
            // DisplayOrder stays null.
            var AddressEmailType = Types.ById?.TryGetValue(Input.Type_Id, null);

            if(AddressEmailType != null)
            {
                Subject = AddressEmailType.Subject;
                DisplayOrder = AddressEmailType?.DisplayOrder;
            }

            var Location = AddressPacketLocations.Parse(Subject, default);

            var Contact = Contacts.ById?.TryGetValue(Input.Contact_Id, null);
            // A missing contact or default id falls back to 0, so such a row is primary only if
            // its own id is 0.
            var DefaultEmailId = Contact?.Default_Email_Id ?? 0;

            var IsDefaultEmail = Input.Id == DefaultEmailId;

            yield return new Frame<EmailAddressPacket>
            {
                Original =
                {
                    Id = Id,
                    DisplayOrder = DisplayOrder,
                    Subject = Subject,
                    Location = Location,
                    IsPrimary = IsDefaultEmail,
                    Value = Input.EmailAddressname,

                    Parent = PolymorphicIds.FromContact(GetContactId(Input.Contact_Id))
                },
                Source =
                {
                    Content = SerializeToString(Input)
                }
            }.CreateIfValid();
        }
    }
}
