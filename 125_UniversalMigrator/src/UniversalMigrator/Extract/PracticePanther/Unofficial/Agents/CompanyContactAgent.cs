/*
 * Extracts organization contacts from the cached account list. Accounts that IsCompany rejects
 * yield nothing, and the rest can produce a contact packet and, when a matching row exists in the
 * account CSV cache, a work postal address. Both packets use the account Guid as their id, and the
 * address points back to the contact through that same Guid.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Helpers;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <inheritdoc/>
/// <see href="https://api.ppanywhere.com/api/documentation/#Account"/>
/// <see href="https://web.archive.org/web/20240611210500/https://api.ppanywhere.com/api/documentation/#Account"/>
internal class CompanyContactAgent : Agent<AccountListJson, Include_Any>
{
#pragma warning disable
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required AccountListApiCache Cache { protected get; init; }
    /// <summary>
    /// CSV rows that supply address fields the account list records lack; they are keyed by the id
    /// form that AccountCsv.GetId produces.
    /// </summary>
    public required AccountCsvApiCache AccountCsvs { protected get; init; }
#pragma warning restore

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(AccountListJson Input, QueryExtractorInputContext InputContext)
    {
        // This check comes before both option checks, so a non-company account yields nothing
        // whatever the options say.
        if (!Input.IsCompany())
            yield break;

        if (FlagOptions.IsEnabled(Include_Contact, false))
        {
            ContactPacketKind kind = ContactPacketKind.Organization;
            Frame<ContactPacket>? contact =
                new Frame<ContactPacket>()
                {
                    Original =
                    {
                        Id = Input.Guid,
                        Kind = kind,
                        FullName = Input.Name,
                    },

                    Source =
                    {
                        Content = Serialize(Input),
                    },
                }.Create();
            yield return contact;
        }

        if (FlagOptions.IsEnabled(Include_ContactPostalAddress, false))
        {
            // The raw Guid is converted into the CSV key before lookup. When no row is found no
            // address is produced and no error is raised.
            string contactId = AccountCsv.GetId(Input.Guid);
            if (AccountCsvs.ById.TryGetValue(contactId, out var accountCsv))
            {
                // There is a single address per company, so it is fixed as the first, work
                // address. Both street columns go through WithStreets instead of being set
                // directly.
                Frame<PostalAddressPacket>? postalAddress = new Frame<PostalAddressPacket>()
                {
                    Original =
                    {
                        Id = Input.Guid,
                        DisplayOrder = 1,
                        Location = AddressPacketLocation.Work,
                        City = accountCsv.Contact_Address_City,
                        Region = accountCsv.Contact_Address_Region,
                        PostalCode = accountCsv.Contact_Address_PostalCode,
                        Country = accountCsv.Contact_Address_Country,
                        Parent = PolymorphicIds.FromContact(Input.Guid),
                    },
                }.WithStreets([ accountCsv.Contact_Address_Street1, accountCsv.Contact_Address_Street2 ])
                .CreateIfValid();
                yield return postalAddress;
            }
        }
    }

    /// <summary>
    /// The cache is returned unfiltered as the item sequence, and the company filtering happens per
    /// record in ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<AccountListJson?> GetItemsAsync(CancellationToken Token)
        => Cache;
}
