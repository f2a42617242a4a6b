/*
 * Injects calendar entry categories as Clio calendar event types, one at a time. Each name
 * combines the packet's reference code and subject, and every type gets the same fixed colour. For
 * a packet with no stored result id, it first looks for an existing type with that name and reuses
 * it, adding a new one only when none matches. A stored id is parsed as a number and used to
 * update that type.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Channels;
using System.Threading.Tasks;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using static TT<UniversalMigrator.Inject.Clio.Text>;

namespace UniversalMigrator.Inject.Clio.Agents
{   
    internal class CalendarEntryCategoryAgent : Agent<CalendarEntryCategoryPacket, CalendarEntryEventTypeJson, Include_CalendarEntryCategory>
    {
        /// <summary>
        /// Gets the synchronizer logic for calendar entry categories.
        /// </summary>
        public required CalendarEntryCategorySynchronizer CalendarEntryCategories { protected get; init; }
        
        // We actually want there to be only one CalendarEntryCategoryAgent at once.
        // This agent type suffers from race conditions leading to duplicate records being added
        protected override int Maximum_Concurrent_Groups()
        {
            // The lookup-then-add sequence below is not atomic, so two parallel runs could both
            // miss a match and both add the same name.
            return AgentConcurrency.None;
        }

        protected override async Task<CalendarEntryEventTypeJson> InjectItemAsync(Frame<CalendarEntryCategoryPacket> Input, ConcurrentInjectorAgent9Context Context)
        {
            CalendarEntryEventTypeJson v = null;
            var Name = Input.Final.ReferenceCodeAndSubject_Computed();
            CalendarEntryEventTypeRequest Data = new CalendarEntryEventTypeRequest()
            {
                Name = Name,
                Color = CalendarJsonColor.Blue_Astral, // Looks like a valid half-teal blue!
            };
            
            CachedApiClient ApiClient = ApiClients.DefaultClient;
            if (ApiClient is not null)
            {
                if (Input.Result.Id.IsBlank())
                {
                    // Loads every page of existing event types and filters them in memory for an
                    // exact name match. This makes a rerun reuse a type instead of duplicating it.
                    v = (await ApiClient.CalendarEntryEventTypes.AdaptiveSearch
                        .AsPages().EnumerateItemsAsync().ToListAsync().DefaultAwait())
                        .Where(x => x.Name.AsText().Equals(Name))
                        .FirstOrDefault();
                    
                    v ??= await ApiClient.CalendarEntryEventTypes.AddItem
                        .ByData(Data)
                        .InvokeAsync()
                        .DefaultAwait();
                }
                else if (Input.Result.Id.Parse().AsLong().TryGetValue() is {} RId)
                {
                    v ??= await ApiClient.CalendarEntryEventTypes.UpdateItem
                        .WithId(RId, Data)
                        .InvokeAsync()
                        .DefaultAwait();
                }
                else
                {
                    throw new UnparsableResultIdException();
                }
            }
            else
            {
                throw new NoValidApiClientException();
            }

            return v;
        }
    }
}
