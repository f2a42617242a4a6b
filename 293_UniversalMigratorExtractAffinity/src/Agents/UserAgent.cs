/*
 * Converts each cached legacy user into a user packet when user extraction is enabled. Name parts
 * parsed from the full name can be replaced by the linked login contact's values. Email, phone,
 * fax, prefix and title come only from that contact, so a user without one gets none of them.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.Affinity.Agents;


internal class UserAgent : Agent<Legacy.User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    /// <summary>
    /// Also the item source through GetItemsAsync, so every cached user passes through
    /// ConvertItemAsync.
    /// </summary>
    public required UserCache Cache { protected get; init; }
    public required ContactCache Contacts { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
    {
        string id = GetUserId(Input.Id);

        if (Include_User.IsEnabled())
        {
            string input_name = Input.Name;

            UserPacket.ParseName(input_name, out string? name_first, out string? name_middle, out string? name_last);

            // A null result makes every loginContact?. read below null, so those fields fall back
            // to parsed values or stay empty.
            Legacy.Contact? loginContact = Contacts.ById.TryGetValue(Input.ContactId);

            // Takes the first non-blank entry: a contact first name "Ann" wins over a parsed
            // "Anne", and a blank or missing contact name keeps the parsed value.
            name_first = ((string?[])[loginContact?.Name_First, name_first]).WhereIsNotBlank().Coalesce();
            name_middle = ((string?[])[loginContact?.Name_First, name_middle]).WhereIsNotBlank().Coalesce();
            name_last = ((string?[])[loginContact?.Name_First, name_last]).WhereIsNotBlank().Coalesce();

            // Email1 is preferred, then Email2, then Email3; if all three are blank, email is
            // null.
            string? email =
                ((string?[])[
                loginContact?.Email1,
                loginContact?.Email2,
                loginContact?.Email3,
            ]).WhereIsNotBlank().Coalesce();

            string? fax =
                ((string?[])[
                loginContact?.Phone_Fax,
            ]).WhereIsNotBlank().Coalesce();

            // The direct line wins, then work, mobile and home; for example, blank direct and work
            // numbers with mobile "555" give "555".
            string? phone =
                ((string?[])[
                loginContact?.Phone_Direct,
                loginContact?.Phone_Work,
                loginContact?.Phone_Mobile,
                loginContact?.Phone_Home
            ]).WhereIsNotBlank().Coalesce();

            // The empty-string entry is dropped as blank, so prefix stays null unless the contact
            // has one.
            string? prefix =
                ((string?[])[
                loginContact?.Prefix,
                string.Empty,
            ]).WhereIsNotBlank().Coalesce();

            string? title =
                ((string?[])[
                loginContact?.Title,
                loginContact?.Custom_Name_Title,
                ]).WhereIsNotBlank().Coalesce();

            // IsActive maps to Active or Inactive status, and the updater is resolved by reference
            // code and wrapped as a user reference.
            yield return new Frame<UserPacket>()
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,

                    // Client Related
                    Id = id,
                    ReferenceCode =  Input.ReferenceCode,

                    // Naming
                    FullName = input_name,
                    Prefix = prefix,
                    FirstName = name_first,
                    MiddleName = name_middle,
                    LastName = name_last,

                    // Authentication
                    UserName = Input.UserName,
                    Password = Input.Password,

                    // Contact Information
                    Email = email,
                    Fax = fax,
                    Phone = phone,

                    // Details
                    Title = title,

                    // Audit
                    Updated =
                    {
                        At = Input.Updated_At,
                        By = GetUserId_ByReferenceCode(Input.Updated_By_UserReferenceCode).FromUser(),
                    },
                }
            }.Create();
        }
    }

    protected override IAsyncEnumerable<Legacy.User> GetItemsAsync(CancellationToken Token) => Cache;
}
