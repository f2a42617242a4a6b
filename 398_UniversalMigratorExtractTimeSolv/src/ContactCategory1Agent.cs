/*
 * Maps each client category from the first cached category query to a contact category packet that
 * carries the name, description, serialized raw record and metadata.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.TimeSolv;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSolv.Agents;

internal class ContactCategory1Agent : Agent<ClientCategoryJson, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }

    public required Common.TimeSolv.Agents.ClientCategory1ApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientCategoryJson Input, QueryExtractorInputContext InputContext)
    {
        // ClientCategory1Id keeps these ids apart from the second category set, which uses the
        // same JSON type.
        string Id = ClientCategory1Id(Input.Id);

        // Unlike the association agent's CreateIfValid, Create is used here, and the packet is
        // yielded whenever it returns non-null.
        if (Include_ContactCategory.IsEnabled())
            if (new Frame<ContactCategoryPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Input.Name.Coalesce(),
                    Description = Input.Description.Coalesce(),
                },
                Source =
                {
                    Content = Serialize(Input)
                }
            }.WithMeta(Input).Create() is { } category)
                yield return category;
    }

    protected override IAsyncEnumerable<ClientCategoryJson> GetItemsAsync(CancellationToken Token) => Cache;
}
