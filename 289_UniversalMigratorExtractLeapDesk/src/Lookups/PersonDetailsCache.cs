/*
 * Fetches the full person record for each person key held in the matter card-person cache.
 * Requests are capped by the shared web-request concurrency, and each person is keyed by record id
 * or by archive key plus version.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class PersonDetailsCache : DictionaryApiCache<string, Person>
{
   public required MatterCardPersonCache Cache { protected get; init; }

   /// <summary>
   /// Version RecordId wins; otherwise archive key 7 at version 3 gives "7-3".
   /// </summary>
   protected override string GetId(Person Input) => Input.Version?.RecordId ??
                                                    $"{Input.ArchiveKey}-{Input.Version?.VersionNum}";

   protected override async IAsyncEnumerable<Person> GetValuesAsync(IApiClient ApiClient)
   {
      // Every request finishes before the first person is yielded. The descending key order only
      // sets the order in which requests start.
      var Result = await (Cache.Value?.People?.Values?.Keys)
         .EmptyIfNull()
         .OrderDescending()
         .ToList()
         .ToAsyncEnumerable()
         .ConvertAsync(async x => await ApiClient.Person.GetAsync(x), () => AgentConcurrency.WebRequests)
         .ToListAsync();


      // Null responses and responses without a person are skipped.
      foreach (var Person in Result.Select(x => x?.Person)
                  .WhereIsNotNull()
                  .ToList())
      {
         yield return Person;
      }
   }
}
