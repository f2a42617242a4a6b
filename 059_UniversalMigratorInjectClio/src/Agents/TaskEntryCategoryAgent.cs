/*
 * Injects task entry categories as task types. An item with no stored result id is matched by name
 * against the existing types and created only if nothing matches. An item whose result id parses
 * as a number updates that type's name instead. Any other result id is rejected. The returned type
 * becomes the item's result.
 */
namespace UniversalMigrator.Inject.Clio.Agents;

using CsvHelper;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Data;
using Serilog;
using System.Collections.Concurrent;
using System.Data;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.Tasks;

internal class TaskEntryCategoryAgent
    : Agent<TaskEntryCategoryPacket, TaskTypeJson, Include_TaskEntryCategory>
{
    /// <summary>
    /// Groups run one at a time, so a type created for one item exists before a later item searches
    /// for a match.
    /// </summary>
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<TaskTypeJson> InjectItemAsync(Frame<TaskEntryCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        var Result = default(TaskTypeJson);

        var ApiClient = ApiClients.BestOrAny(Input.As_Enumerable())
                        ?? throw new NoValidApiClientException();

        // Only Name1 is sent as the type's name, while Name2 is used just as an extra match when
        // searching.
        var Name1 = Input.Final.ReferenceCodeAndSubject_Computed();
        var Name2 = Input.Final.Subject_Computed();

        var Request = new TaskTypeRequest
        {
            Name = Name1,
        };

        // A blank result id means no type has been linked to this category yet.
        if (Input.Result.Id.IsBlank())
        {
            if (Result is null)
            {
                Context.Logger.Information("Search for existing type matching Reference or exact name");

                // Every page of task types is loaded before filtering, and the first type whose
                // name matches either computed name is reused.
                Result = (await ApiClient.TaskTypes.AdaptiveSearch.AsPages().EnumerateItemsAsync().ToListAsync())
                    .Where(x => x.Name.AsText().Equals(Name1, Name2))
                    .FirstOrDefault();

                if (Result is not null)
                    Context.Logger.Information("Found matching type {@TaskType}", Result);
                else
                    Context.Logger.Information("Failed to find matching type");
            }

            // A new type is created only when the search found no match.
            if (Result is null)
            {
                Context.Logger.Information("Validated task entry category input and directly posting it");

                if (Result is null)
                    Result = await ApiClient.TaskTypes.AddItem.ByData(Request).InvokeAsync();
            }
        }
        else if (Input.Result.Id.Parse().AsLong().TryGetValue() is { } Id)
        {
            if (Result is null)
                Result = await ApiClient.TaskTypes.UpdateItem.WithId(Id, Request).InvokeAsync();
        }
        else
        {
            // The result id is neither blank nor a number.
            throw new UnparsableResultIdException();
        }

        return Result;
    }
}
