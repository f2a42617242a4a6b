/*
 * Builds two caches of contacts keyed by long. ContactItemApiCache takes every contact summary and
 * fetches its full record through the default API client, running the requests concurrently.
 * ContactApiCache walks the same summaries and merges detail fields from ContactItems.ById into
 * each one. The detail cache feeds the merged cache, so its contents decide which contacts get
 * enriched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ContactItemApiCache : DictionaryApiCache<long, ContactJson>
{
    #region VARIABLES

    public required ContactSummaryApiCache Contacts { protected get; init; }

    #endregion

    #region PRECONFIGURATIONS

    protected override async IAsyncEnumerable<ContactJson> GetValuesAsync()
    {
        // With no default client the loop never runs, so the cache yields no contacts at all.
        if (ApiClients.DefaultClient is { } ApiClient)
            await foreach (var Contact in Contacts.SafeValues.ToAsyncEnumerable().ConvertAsync(Concurrent_Http_Requests, x => ConvertItemAsync(ApiClient, x), () => AgentConcurrency.WebRequests))
                yield return Contact;
    }

    #endregion

    #region CONVERTERS

    /// <summary>
    /// A null result from SelectAsync falls back to the summary itself, so a contact whose detail
    /// cannot be loaded is still yielded.
    /// </summary>
    private async Task<ContactJson> ConvertItemAsync(ApiClient ApiClient, ContactJson Contact)
       => await ApiClient.Contact.SelectAsync(Contact.Id) ?? Contact;

    #endregion
}

public class ContactApiCache : DictionaryApiCache<long, ContactJson>
{
    #region VARIABLES

    public required ContactSummaryApiCache ContactSummaries { protected get; init; }
    public required ContactItemApiCache ContactItems { protected get; init; }

    #endregion

    #region PRECONFIGURATIONS

    protected override async IAsyncEnumerable<ContactJson> GetValuesAsync()
    {
        // Every summary yields exactly one contact. A summary with no matching detail is yielded
        // unchanged.
        foreach (var ContactSummary in ContactSummaries.SafeValues)
        {
            var ContactItem = ContactSummary;

            if (ContactItems.ById.TryGetValue(ContactSummary.Id, out var ContactDetail))
            {
                ContactItem = ContactItem with { Tags = ContactDetail.Tags };

                // Only a positive id replaces the summary's value. A detail with 0 and a summary
                // with 42 keeps 42.
                if (ContactDetail.PrimaryContactId > default(long))
                    ContactItem = ContactItem with { PrimaryContactId = ContactDetail.PrimaryContactId };

                // These fields are copied unconditionally, so a null in the detail overwrites
                // whatever the summary held.
                ContactItem = ContactItem with { Relationships = ContactDetail.Relationships, Notes = ContactDetail.Notes };
                ContactItem = ContactItem with { HomePhone = ContactDetail.HomePhone, MobilePhone = ContactDetail.MobilePhone, WorkFax = ContactDetail.WorkFax, WorkPhone = ContactDetail.WorkPhone, WorkPhoneExt = ContactDetail.WorkPhoneExt };

                // The address object is also flattened into separate line, city, country, postal
                // code and state fields. A missing address keeps the summary's fields.
                if (ContactDetail?.HomeAddress is { } HomeAddress)
                    ContactItem = ContactItem with
                    {
                        HomeAddress = HomeAddress,
                        HomeAddressLine1 = HomeAddress.AddressLine1,
                        HomeAddressLine2 = HomeAddress.AddressLine2,
                        HomeCity = HomeAddress.City,
                        HomeCountry = HomeAddress.Country,
                        HomePostalCode = HomeAddress.PostalCode,
                        HomeState = HomeAddress.State
                    };

                if (ContactDetail?.WorkAddress is { } WorkAddress)
                    ContactItem = ContactItem with
                    {
                        WorkAddress = WorkAddress,
                        WorkAddressLine1 = WorkAddress.AddressLine1,
                        WorkAddressLine2 = WorkAddress.AddressLine2,
                        WorkCity = WorkAddress.City,
                        WorkCountry = WorkAddress.Country,
                        WorkPostalCode = WorkAddress.PostalCode,
                        WorkState = WorkAddress.State
                    };
            }

            yield return ContactItem;
        }
    }

    #endregion
}
