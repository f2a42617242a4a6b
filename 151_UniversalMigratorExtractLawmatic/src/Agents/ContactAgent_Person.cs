/*
 * Converts each person record from the person cache into migration packets. GetItemsAsync supplies
 * the cached records, and ConvertItemAsync maps one record to a contact packet, a contact-category
 * membership packet and its custom field values. Each kind is emitted only when its own include
 * switch is enabled. All three share the Id taken from the record, so the contact and membership
 * packets refer to the same person.
 */
using System.Collections.Immutable;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class ContactAgent_Person : Agent<PersonJson,Include_Any>
{
    public required Include_Contact Include_Contact {
        protected get;
        init;
    }
    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact {
        protected get;
        init;
    }
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue {
        protected get;
        init;
    }
    #region Cache
    public required PersonApiCache Cache
    {
        protected get;
        init;
    }
    #endregion
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonJson Input,QueryExtractorInputContext InputContext)
    {
        var Id = GetId(Input);
        // Each section is gated on its own, so turning one include off skips only that packet kind
        // and leaves the others unaffected.
        if(Include_Contact.IsEnabled(false))
        {
            // The middle name is wrapped in a one-element array and filtered for blanks, so a null
            // or blank middle name gives an empty middle list instead of an empty part.
            var fullName = PersonNameFormats.FirstMiddleLastSuffix.FormatName(new PersonName() {
                First = (Input.Attributes?.First_Name).Coalesce(),
                Middle = new string?[] { Input.Attributes?.Middle_Name }.WhereIsNotBlank().ToImmutableArray(),
                Last = (Input.Attributes?.Last_Name).Coalesce(),
                Prefix = (Input.Attributes?.Name_Prefix).Coalesce(),
                Suffix = (Input.Attributes?.Name_Suffix).Coalesce()
            });
            // The separate name fields fall back to empty strings when attributes are missing,
            // while FullName comes from the formatter above; the raw record is serialized as the
            // source content.
            Frame<ContactPacket> contact = new Frame<ContactPacket>() {
                Original = {
                    Id = Id,
                    Kind = ContactPacketKind.Person,
                    FullName = fullName,
                    Prefix = Input.Attributes?.Name_Prefix ?? "",
                    FirstName = Input.Attributes?.First_Name ?? "",
                    MiddleName = Input.Attributes?.Middle_Name ?? "",
                    LastName = Input.Attributes?.Last_Name ?? "",
                    Suffix = Input.Attributes?.Name_Suffix ?? "",
                    Title = Input.Attributes?.Occupation ?? ""
                },
                Source = {
                    Content = Serialize(Input),
                    View_Url = GetViewUri(Input)
                }
            }.WithMeta(Input).Create();
            yield return contact;
        }
        if(Include_ContactCategoryParticipatingContact.IsEnabled(false))
        {
            // The participant points at the contact table with the person's own Id, linking the
            // contact above to the category found in the record's Custom_Contact_Type
            // relationship; the packet reuses that Id, giving one membership per person.
            var Packet = new Frame<ContactCategoryParticipatingEntityPacket>() {
                Original = {
                    Id = Id,
                    ContactCategory = { Id = GetId(Input.Relationships?.Custom_Contact_Type) },
                    Participant = {
                        Type = MigrationDbContextTables.ContactPacket,
                        Id = Id
                    }
                }
            }.Create();
            yield return Packet;
        }
        if(Include_ContactCustomFieldValue.IsEnabled(false))
        {
            // Custom field values are produced by the inherited helper and passed through one at a
            // time as they arrive.
            await foreach(var customField in GetCustomFieldValuesAsync(Input,Input.Attributes?.Custom_Field_Values).DefaultAwait())
            {
                yield return customField;
            }
        }
    }
    /// <summary>
    /// The cache itself is the async sequence of person records to convert.
    /// </summary>
    protected override IAsyncEnumerable<PersonJson> GetItemsAsync(CancellationToken Token) => Cache;
}
