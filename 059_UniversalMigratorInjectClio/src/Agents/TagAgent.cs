/*
 * Creates or updates one Clio tag per frame, with Maximum_Concurrent_Groups set to
 * AgentConcurrency.None. ApiClients.BestOrAny picks a client for the input, and the tag name comes
 * from the final packet's Subject_Computed. With no recorded result id, the code first reuses an
 * existing tag whose name matches and only creates a tag when none matches. With a recorded id, it
 * sends an update carrying the same name.
 */
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Entities.Json.Partials;
using UniversalMigrator.Agents;
using System.Data;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Storage;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http;


namespace UniversalMigrator.Inject.Clio.Agents
{
    internal class TagAgent : Agent<TagPacket, TagJson, Include_Tag>
    {
        protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

        protected override async Task<TagJson?> InjectItemAsync(Frame<TagPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            TagJson? Output = null;
            RequireBotClicker();

            // Use the ApiClient (and permission set) that matches the User.Id specified
            CachedApiClient? ApiClient = ApiClients.BestOrAny(Input);

            // Without a usable client nothing is sent, and NoValidApiClientException is thrown.
            if (ApiClient is not null)
            {
                string Name = Input.Final.Subject_Computed();

                // http://developer.clio.com/api-reference/#operation/createTag
                var Data = new TagRequest
                {
                    Name = Name
                };

                // A blank result id means this tag has no Clio counterpart yet. A non-blank id
                // goes to the updateTag branch below, and any other value raises
                // UnparsableResultIdException.
                if (Input.Result.Id.IsBlank())
                {
                    if (Output is null)
                    {
                        Context.Logger.Information("Migration.Migrator.Inject.Tags=Searching");
                        // Every page of tags is loaded into a list before filtering, so the cost
                        // grows with the total tag count in the account. The first tag whose name
                        // equals Name is kept.
                        Output = (await ApiClient.Tags.AdaptiveSearch.AsPages().EnumerateItemsAsync().ToListAsync())
                            .Where(x => x.Name.AsText().Equals(Name))
                            .FirstOrDefault();
                        if (Output is not null)
                            Context.Logger.Information("Migration.Migrator.Inject.Tags=Found|{Tag}", Output);
                        else
                            Context.Logger.Information("Migration.Migrator.Inject.Tags=NotFound");
                    }

                    // Creation happens only when the search found nothing, so running this twice
                    // for the same name reuses the tag instead of adding a second one.
                    if (Output is null)
                    {
                        Context.Logger.Information("Migration.Migrator.Inject.Tags=Adding");
                        // http://developer.clio.com/api-reference/#operation/createTag
                        if (Output is null)
                            Output = await ApiClient.Tags.AddItem.ByData(Data).InvokeAsync();
                    }
                }
                else if (Input.Result.Id is { } ResultId && ResultId.IsNotBlank())
                {
                    // http://developer.clio.com/api-reference/#operation/updateTag
                    if (Output is null)
                        Output = await ApiClient.Tags.UpdateItem.WithId(ResultId, Data).InvokeAsync();
                }
                else
                    throw new UnparsableResultIdException();
            }
            else
                throw new NoValidApiClientException();

            return Output;
        }
    }

}
