/*
 * Ensures that a target practice area exists for each source practice area packet, then returns it
 * as the item's result. The name is computed from the packet, and the request carries that name
 * and the packet's reference code. When the item already has a result ID, that ID is parsed as a
 * number and the existing practice area is updated. When it has none, every practice area is
 * listed and the first one whose name matches is reused. A new one is created only if no name
 * matches. The agent reports AgentConcurrency.None as its maximum number of concurrent groups.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.Clio.Agents
{
    using UniversalMigrator.Agents;
    using UniversalMigrator.Storage;
    using CYNOVIA.Clio.Entities.Json;
    using CYNOVIA.Clio.Http.Data;
    using CYNOVIA.Clio.Http.Operations;
    using CYNOVIA.Clio.Caching;
    using CYNOVIA.Clio.Entities.Storage;

    internal class PracticeAreaAgent : Agent<
        PracticeAreaPacket, PracticeAreaJson, Include_PracticeArea>
    {
        protected override int Maximum_Concurrent_Groups()
        {
            return (AgentConcurrency.None);
        }

        protected override async Task<PracticeAreaJson?> InjectItemAsync(
            Frame<PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            var Name = Input.Final.Subject_Computed();

            PracticeAreaJson? Result = null;


            PracticeAreaRequest RequestBody = new() { Name = Name, Code = Input.Final.ReferenceCode };

            if (this.ApiClients.BestOrAny(Input) is not CachedApiClient ApiClient)
            {
                throw new NoValidApiClientException();
            }

            // A stored result ID means this item was injected before, so the code updates it
            // directly instead of searching by name.
            if (!Input.Result.Id.IsBlank())
            {
                // The stored ID must parse as a long, for example "42" becomes 42. Any other text
                // throws, and no API call is made.
                if (Input.Result.Id.Parse().AsLong().TryGetValue(out long PracticeAreaId) is false)
                {
                    throw new UnparsableResultIdException();
                }

                Result ??= await ApiClient.PracticeAreas.UpdateItem.WithId(PracticeAreaId, RequestBody).InvokeAsync();
            }
            else
            {
                if (Result is null)
                {
                    Context.Logger.Information("Checking whether practice area (name) '{Name}' already exists ...");

                    // Every page of practice areas is read into one list before filtering, so a
                    // single call reads the whole set.
                    List<PracticeAreaJson> Show_Practice_Areas_With_Name = await ApiClient.PracticeAreas.AdaptiveSearch.AsPages().EnumerateItemsAsync().
                        ToListAsync();

                    // The first entry whose name text equals the computed name is reused. If none
                    // matches, Result stays null.
                    Result = Show_Practice_Areas_With_Name.Where(x => x.Name.AsText().Equals([Name])).FirstOrDefault();

                    if (Result is not null)
                    {
                        Context.Logger.Information("Found matching practice area '{PracticeArea}'.", Result);
                    }
                    else
                    {
                        Context.Logger.Information("Found no matching practice area.");
                    }
                }

                // A new practice area is created only after the search has found no match.
                if (Result is null)
                {
                    Context.Logger.Information("Creating practice area (name) '{Name}'.");

                    Result ??= await ApiClient.PracticeAreas.AddItem.ByData(RequestBody).InvokeAsync();
                }
            }

            // The result is the updated, matched or newly created practice area.
            return (Result);
        }
    }
}
