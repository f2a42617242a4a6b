/*
 * Reads contacts page by page and fetches one contact's card as a case-insensitive dictionary of
 * fields. GetQueryAsync wraps GetPageAsync in a page walker that starts at page 1 and supplies the
 * page, page size and token for each call.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.VFairs;

public class ContactEndpoint: Endpoint
{
    public ConcurrentPageWalker<ContactPageJsonItem> GetQueryAsync() =>
        new()
        {
            StartPage = 1,
            GetPageAsync = async x => new GetPageResponse<ContactPageJsonItem>() { Values = await GetPageAsync(x.Page, x.PageSize, x.Token).DefaultAwait() }
        };

    public async Task<ImmutableArray<ContactPageJsonItem>?> GetPageAsync(long Page, long PageSize, CancellationToken Token = default) =>
        (await GetJsonAsync<ContactPageContainerJson>(PATH_API_CONTACTS_GETCONTACTS, new[]
        {
            (NAME_PAGESIZE, $"{PageSize}"),
            (NAME_PAGENUMBER, $"{Page}")
        }, Token).DefaultAwait())?.Users;

    public async Task<DynamicContactJson> GetDynamicAsync(long Id, CancellationToken Token = default)
    {
        var Response = await GetJsonAsync<ResponseJson<RawDynamicContactJson>>(PATH_API_CONTACTS_GETCONTACT, new[]
        {
            (NAME_ID_CONTACT, $"{Id}")
        }, Token).DefaultAwait();

        var ContactCard = Response?.Data?.Contact_Card;

        // A response with no contact card yields null rather than an empty contact.
        if (ContactCard.HasValue)
        {
            var Dictionary = ContactCard.Value
                .Select(X => new DynamicContactJsonField
                {
                    Id = X.Key.Coalesce(),
                    Name = X.Field_Name,
                    Value = X.Field_Value,
                    JsonExtensionData = X.JsonExtensionData
                })
                .DistinctBy(X => X.Id, StringComparer.InvariantCultureIgnoreCase)
                .ToList()
                .ToImmutableDictionary(X => X.Id, StringComparer.InvariantCultureIgnoreCase);

            return new DynamicContactJson
            {
                Id = Id,
                Fields = Dictionary,
                JsonExtensionData = Response?.Data?.JsonExtensionData
            };
        }

        return null;
    }
}
