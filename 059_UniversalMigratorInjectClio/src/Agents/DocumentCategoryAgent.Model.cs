/*
 * Creates or updates Clio document categories, one frame at a time with no concurrency. When no
 * result id is stored, it first searches all existing categories for one whose name matches either
 * of two computed names and reuses that one. It creates a category only when none matches. A
 * stored numeric id instead updates that category. The returned category becomes the frame's
 * result.
 */
using CsvHelper;
using Framework.Storage;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using System.Text.Json;
using System.Data;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Entries;
using UniversalMigrator.Storage.InMemory;
using System;
using System.Linq.Expressions;
using System.Linq;

namespace UniversalMigrator.Inject.Clio.Agents;

internal class DocumentCategoryAgent : Agent<DocumentCategoryPacket, DocumentCategoryJson, Include_DocumentCategory>
{
    /// <inheritdoc />
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    /// <inheritdoc />
    protected override async Task<DocumentCategoryJson> InjectItemAsync(Frame<DocumentCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        DocumentCategoryJson Output = null;

        if (ApiClients.BestOrAny(Input) is CachedApiClient ApiClient)
        {
            // Two candidate names are built. The reference code with subject is used for create
            // and update, while the search also accepts the subject alone.
            var Name1 = Input.Final.ReferenceCodeAndSubject_Computed();
            var Name2 = Input.Final.Subject_Computed();

            var Request = new DocumentCategoryRequest
            {
                Name = Name1,
            };

            // With no concurrency, this search and the create that may follow it are not
            // interleaved with another frame's.
            if (Input.Result.Id.IsBlank())
            {
                if (Output is null)
                {
                    Context.Logger.Information("Search for existing category.");
                    // Every page of categories is loaded into a list before filtering, and the
                    // first match wins.
                    Output = (await ApiClient.DocumentCategories.AdaptiveSearch.AsPages().EnumerateItemsAsync().ToListAsync()).Where(x => x.Name.AsText().Equals(Name1, Name2)).FirstOrDefault();

                    if (Output is not null)
                    {
                        Context.Logger.Information("FOUND: {@ExistingCategory}", Output);
                    }
                    else
                    {
                        Context.Logger.Information("NOT FOUND.");
                    }
                }

                if (Output is null)
                {
                    Context.Logger.Information("Create new category.");

                    if (Output is null)
                    {
                        // A new category is created under Name1 only.
                        Output = (await ApiClient.DocumentCategories.AddItem.ByData(Request).InvokeAsync());
                    }
                }
            }
            else if (Input.Result.Id.Parse().AsLong().TryGetValue() is long OutputId)
            {
                if (Output is null)
                {
                    // The update sends the request to the stored id, which sets the category's
                    // name to Name1.
                    Output = (await ApiClient.DocumentCategories.UpdateItem.WithId(OutputId, Request).InvokeAsync());
                }
            }
            else
            {
                // A stored id that does not parse to a long throws instead of falling through to a
                // create.
                throw new UnparsableResultIdException();
            }
        }
        else
        {
            throw new NoValidApiClientException();
        }

        return Output;
    }
}
