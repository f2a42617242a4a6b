// HubSpot - Person
// https://developers.hubspot.com/docs/reference/api/crm/objects/contacts

namespace UniversalMigrator.Extract.HubSpot.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;

/// <summary>
/// Turns each cached HubSpot person record into one contact packet and a set of per-channel packets
/// (address, phones, web, email, social, category). Each group is produced only when its own
/// include flag is enabled, so any mix of groups can be switched off independently.
/// </summary>
internal class PersonAgent : Agent<PersonJson, Include_Any>
{
    /// <summary>
    /// Each include property is read only through FlagOptions.IsEnabled in ConvertItemAsync, where
    /// it decides whether its group of packets is yielded for every person.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }

    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

    public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

    public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

    /// <summary>
    /// GetItemsAsync hands this cache back as the item stream, so the agent converts exactly the
    /// person records the cache enumerates.
    /// </summary>
    public required PersonDataCache Cache { protected get; init; }

    /// <inheritdoc />
    protected override async IAsyncEnumerable<object> ConvertItemAsync(PersonJson Input, QueryExtractorInputContext InputContext)
    {
        // The id is computed once, before any flag check, so the contact packet and every channel
        // packet for this person share the same id. That shared id is what ties them together even
        // when the contact packet itself is switched off.
        var id = GetPersonId(Input.Id);
        if (FlagOptions.IsEnabled(Include_Contact))
        {
            // First and last name are read once and reused both for the separate name fields and
            // for FullName.
            var person_FirstName = GetString(Input, CustomProperties.Person_FirstName);
            var person_LastName = GetString(Input, CustomProperties.Person_LastName);
            // FullName keeps only non-blank name parts and joins them with a space, so "Ada" and
            // "Lovelace" give "Ada Lovelace", while "Ada" with a blank last name gives just "Ada"
            // with no trailing space. Source.Content keeps the whole serialized input record
            // alongside the mapped fields.
            var packet = new Frame<ContactPacket>
                         {
                             Original =
                             {
                                 Id = id,
                                 Kind = ContactPacketKind.Person,
                                 FullName = new[]
                                            {
                                                person_FirstName,
                                                person_LastName
                                            }.WhereIsNotBlank()
                                             .JoinSpace(),
                                 FirstName = person_FirstName,
                                 LastName = person_LastName,
                                 Created =
                                 {
                                     At = Input.CreatedAt,
                                     By = GetCreatedBy(Input)
                                               .FromUser()
                                 },
                                 Updated =
                                 {
                                     At = Input.UpdatedAt,
                                     By = GetUpdatedBy(Input)
                                               .FromUser()
                                 }
                             },
                             Source = { Content = Serialize(Input) }
                         }.Create();
            yield return packet;
        }

        // Every channel helper receives the shared person id and the raw property bag, and reads
        // its own fields from that bag.
        if (FlagOptions.IsEnabled(Include_ContactPostalAddress)) yield return Contact_PostalAddress1(id, Input.Properties);

        // One flag controls three phone packets, yielded in a fixed order: primary, cell, then
        // WhatsApp.
        if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
        {
            yield return Contact_Phone_Primary(id, Input.Properties);
            yield return Contact_Phone_Cell(id, Input.Properties);
            yield return Contact_Phone_WhatsApp(id, Input.Properties);
        }

        if (FlagOptions.IsEnabled(Include_ContactWebAddress)) yield return Contact_Web_Website1(id, Input.Properties);

        if (FlagOptions.IsEnabled(Include_ContactEmailAddress)) yield return Contact_Email_Email1(id, Input.Properties);

        if (FlagOptions.IsEnabled(Include_ContactSocialAddress)) yield return Contact_Social_Twitter(id, Input.Properties);

        if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
        {
            // The category packet is built from the lead status property, passed in explicitly
            // rather than read inside the helper.
            yield return Contact_ContactCategoryParticipatingContacts(id, Input.Properties, CustomProperties.Contact_LeadStatus);
        }
    }

    /// <returns>
    ///     <inheritdoc />
    ///     <br />
    ///     <br />
    ///     Cached Objects:
    ///     <br />
    ///     - <see cref="Person" />
    /// </returns>
    /// <inheritdoc />
    protected override IAsyncEnumerable<PersonJson> GetItemsAsync(CancellationToken Token) { return Cache; }
}
