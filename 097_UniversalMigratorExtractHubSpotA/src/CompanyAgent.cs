/*
 * Turns each cached HubSpot company into a stream of storage records: one contact frame of kind
 * Company, followed by optional postal, phone, web, email, social and category records.
 * GetItemsAsync supplies the companies from the cache, and ConvertItemAsync handles one company at
 * a time. Each Include_ switch decides whether its group of records is emitted. Every record uses
 * the id derived from the company's Id, so they all refer to the same contact.
 */
#nullable enable
namespace UniversalMigrator.Extract.HubSpot.Agents
{
    using Connectivity.HubSpot;
    using global::System.Extensions;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Storage;

    /// <summary>
    /// Every dependency below is marked required, so the object initializer that creates the agent
    /// must set each one.
    /// </summary>
    internal class CompanyAgent : Agent<CompanyJson, Include_Any>
    {
        /// <summary>
        /// The getters are protected, so only this agent and its subclasses read these switches;
        /// each one gates one block in ConvertItemAsync.
        /// </summary>
        public required Include_Contact Include_Contact { protected get; init; }

        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

        public required Include_ContactSocialAddress Include_ContactSocialAddress { protected get; init; }

        public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }

        /// <summary>
        /// GetItemsAsync returns this cache directly as the source of CompanyJson items.
        /// </summary>
        public required Common.HubSpot.Caching.CompanyDataCache Cache { protected get; init; }

        /// <summary>
        /// Records are yielded lazily in a fixed order: contact, postal, phone, web, email, social,
        /// then category.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(CompanyJson Input, QueryExtractorInputContext InputContext)
        {
            // The id is computed once and shared by every record, even when the contact frame
            // itself is switched off.
            var contactId = GetCompanyId(Input.Id);

            if (Include_Contact.IsEnabled())
            {
                // Kind Company marks this contact as an organization, and Source.Content keeps the
                // serialized input.
                yield return new Storage.Frame<Storage.ContactPacket>
                {
                    Original =
                    {
                        Id = contactId,
                        Kind = Storage.ContactPacketKind.Company,
                        FullName = GetProperty(Input.Properties, CustomProperties.Company_FullName),
                        Created =
                        {
                            At = Input.CreatedAt,
                            By = Storage.PolymorphicIds.FromUser(GetCreatedBy(Input))
                        },
                        Updated =
                        {
                            At = Input.UpdatedAt,
                            By = Storage.PolymorphicIds.FromUser(GetUpdatedBy(Input))
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Input),
                    }
                }.Create();
            }

            if (Include_ContactPostalAddress.IsEnabled())
            {
                yield return Contact_PostalAddress1(contactId, Input.Properties);
            }

            if (Include_ContactPhoneNumber.IsEnabled())
            {
                // Three records are yielded here, one for each phone kind, always in this order.
                yield return Contact_Phone_Primary(contactId, Input.Properties);
                yield return Contact_Phone_Cell(contactId, Input.Properties);
                yield return Contact_Phone_WhatsApp(contactId, Input.Properties);
            }

            if (Include_ContactWebAddress.IsEnabled())
            {
                yield return Contact_Web_Website1(contactId, Input.Properties);
                yield return Company_Web_LinkedIn(contactId, Input.Properties);
            }

            if (Include_ContactEmailAddress.IsEnabled())
            {
                yield return Contact_Email_Email1(contactId, Input.Properties);
            }

            if (Include_ContactSocialAddress.IsEnabled())
            {
                yield return Contact_Social_Twitter(contactId, Input.Properties);
            }

            if (Include_ContactCategoryParticipatingContact.IsEnabled())
            {
                // The lead-status property is passed as the value to categorize by.
                yield return Contact_ContactCategoryParticipatingContacts(contactId, Input.Properties, CustomProperties.Contact_LeadStatus);
            }
        }

        protected override IAsyncEnumerable<CompanyJson> GetItemsAsync(CancellationToken Token)
        {
            // The token is not used here; the cache is enumerated as it stands.
            return Cache;
        }
    }
}
