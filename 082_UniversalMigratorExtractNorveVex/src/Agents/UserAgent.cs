/*
 * Converts each legacy user into a user packet for migration, reading its name, email, phone and
 * title from the matching contact in the contact cache. Users are enumerated straight from the
 * user cache, and each one produces at most one frame.
 */
using UniversalMigrator.Agents;

using UniversalMigrator.Extract.NorveVex.Legacy;

using UniversalMigrator.Storage;



namespace UniversalMigrator.Extract.NorveVex.Agents;



internal class UserAgent : Agent<

    User,

    Include_Any

>

{

    public required Include_User Include_User { protected get; init; }
    public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }
    /// <summary>
    /// The lookup by contact id is keyed on the user's ContactId, so a missing entry means no
    /// packet for that user.
    /// </summary>
    public required ContactCache Contacts { protected get; init; }
    public required UserCache Cache { protected get; init; }



    protected override async IAsyncEnumerable<

        object

    > ConvertItemAsync(

        User Input, 

        QueryExtractorInputContext InputContext 

    ) {

        // The numeric id is rendered as text because the packet's Id is a string.
        var ItemID = $"{Input.Id}";



        // A user is emitted only when the include is enabled, its contact exists and the contact
        // counts as a user.
        if (Include_User.IsEnabled())

        if (Contacts.ById.TryGetValue(

            Input.ContactId

        )

        is Contact Contact

        && Contact.IsUser()

        ) {



            var Frame = new Frame<

                UserPacket

            >{

                Original = {

                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted, 

                    Id = ItemID,

                    FullName = new [] {

                        Contact.Name_0_First,

                        Contact.Name_0_Middle,

                        Contact.Name_0_Last

                    }

                    .WhereIsNotBlank()

                    .JoinSpace(1),

                    FirstName = Contact.Name_0_First,

                    MiddleName = Contact.Name_0_Middle,

                    LastName = Contact.Name_0_Last,

                    UserName = Input.UserName,

                    Email = Contact.Email1,

                    Fax = Contact.Phone_Fax,

                    Phone = Contact.Phone_Day,

                    Title = Contact.Title

                }

            }.Create();



            yield return Frame;

        }



        if (Include_OfficeParticipatingUser.IsEnabled())

        if (Contacts.ById.TryGetValue(

            Input.ContactId

        )

        is Contact Contact2

        ) {

            if (Contact2.IsUser()) { }

        }

    }



    /// <summary>
    /// The cache itself is returned as the item stream, so it must be enumerable as users.
    /// </summary>
    protected override IAsyncEnumerable<User> GetItemsAsync(

        CancellationToken Token

    ) 

        => Cache;

}
