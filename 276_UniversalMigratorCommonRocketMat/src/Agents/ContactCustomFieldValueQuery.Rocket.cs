/*
 * Enriches each contact held in the Contacts cache with its custom field values and streams the
 * enriched contacts. Each contact costs one API list call, and these calls run concurrently under
 * the given limits.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ContactCustomFieldValueApiQuery
    : ApiQuery<ContactJson>
{
    public required ContactSummaryApiCache Contacts
    {
        protected get;
        init;
    }

    private async Task<ContactJson> ConvertItemAsync(ApiClient ApiClient,
        ContactJson Contact)
    {
        ContactJson ret = Contact;
        // The whole result is read into memory before it is attached, so a contact with no custom
        // fields gets an empty array.
        List<CustomFieldValueJson> CustomFields = await ApiClient
            .ContactCustomFieldValue.ListAsync(Contact.Id, default, default)
            .ToListAsync();
        // The with expression builds a new record, so the cached contact object is not changed.
        ret = ret with
        {
            CustomFields = CustomFields.ToImmutableArray()
        };
        return ret;
    }

    protected override async IAsyncEnumerable<ContactJson> GetValuesAsync(
        ApiClient ApiClient, CancellationToken Token)
    {
        // ConvertAsync caps the in-flight requests using both Concurrent_Http_Requests and the
        // WebRequests concurrency setting.
        await foreach (ContactJson Contact in Contacts.SafeValues
            .ToAsyncEnumerable()
            .ConvertAsync(Concurrent_Http_Requests,
                x => ConvertItemAsync(ApiClient, x),
                () => AgentConcurrency.WebRequests))
        {
            yield return Contact;
        }
    }
}
