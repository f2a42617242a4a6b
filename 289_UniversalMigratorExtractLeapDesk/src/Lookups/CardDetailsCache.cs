/*
 * Fetches the full card record for each card key listed in the matter card-person cache and keys
 * it by record id, or by archive key plus version number. It then reads the cards back from Data
 * after the base initialization and builds two case-insensitive lookups between card keys and the
 * person ids listed on each card. Until that initialization finishes, both lookups stay empty.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class CardDetailsCache : ApiClientCache<ImmutableDictionary<string, Card>>
{
   public required MatterCardPersonCache ParentCache { protected get; init; }

   protected override async Task InitializeAsync(IApiClient ApiClients)
   {
      await base.InitializeAsync(ApiClients);
      
      // A person's id is its RecordId, or else "ArchiveKey-VersionNum": archive key 7 with version
      // 2 gives "7-2", and a missing version gives "7-". Pairs with a blank card key or person id
      // are dropped, and a card with no persons adds no pairs.
      var PeopleLinks = Data.EmptyIfNull()
                            .SelectMany(Card => (Card.Value.Persons?.Person).EmptyIfNull(),
                                        (Card, Person) => new { Card, Person })
                            .Select(v => new { v, v.Card.Key })
                            .Select(v => new { v, PersonId = 
                                                 v.v.Person.RecordId ?? $"{v.v.Person.ArchiveKey}-{v.v.Person.Version?.VersionNum}" })
                            .Where(v => v.v.Key.IsNotBlank() && v.PersonId.IsNotBlank())
                            .Select(v => new { CardId = v.v.Key, v.PersonId })
                            .ToList();

      // Keys compare case-insensitively, so "ab" and "AB" land in one group.
      PeopleByCardId = 
         PeopleLinks.ToLookup(x => x.CardId,
                              x => x.PersonId,
                              StringComparer.InvariantCultureIgnoreCase);
      
      CardsByPersonId = 
         PeopleLinks.ToLookup(x => x.PersonId,
                              x => x.CardId,
                              StringComparer.InvariantCultureIgnoreCase);
   }

   /// <summary>
   /// Starting empty means a read before initialization returns no matches instead of null.
   /// </summary>
   public ILookup<string, string> PeopleByCardId { get; private set; } = ILookups<string, string>.Empty;
   public ILookup<string, string> CardsByPersonId { get; private set; } = ILookups<string, string>.Empty;

   /// <summary>
   /// Requests run no more than AgentConcurrency.WebRequests at a time, and null responses or cards
   /// are skipped. ToImmutableDictionary throws if two cards yield the same key.
   /// </summary>
   protected override async Task<ImmutableDictionary<string, Card>> InitializeDataItemAsync(IApiClient ApiClient) =>
      (await (ParentCache.Value?.Cards?.Values?.Keys).EmptyIfNull()
                 .OrderDescending()
                 .ToList()
                 .ToAsyncEnumerable()
                 .ConvertAsync(async x => await ApiClient.Cards.GetAsync(x), () => AgentConcurrency.WebRequests)
                 .ToListAsync())
      .Select(x => x?.Card)
      .WhereIsNotNull()
      .ToImmutableDictionary(x => x.Version?.RecordId ?? $"{x.ArchiveKey}-{x.Version?.VersionNum}",
                             x => x);
}
