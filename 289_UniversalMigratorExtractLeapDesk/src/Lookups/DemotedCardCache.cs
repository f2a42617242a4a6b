/*
 * Picks out person-type cards that link to exactly one person, where that person's first and last
 * names both appear in the card's description, and exposes each match as a (CardId, PersonId)
 * pair. DemotedCardCache builds these pairs from the card and person caches. The two classes below
 * re-project the same pairs from its Values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class DemotedCardCache : AsyncArray<(string CardId, string PersonId)>
    {
        public required CardDetailsCache Cards { protected get; init; }

        public required PersonDetailsCache People { protected get; init; }

        protected override async IAsyncEnumerable<(string CardId, string PersonId)> GetValuesAsync()
        {
            // A card with no Persons or Person list gives a null count, so it fails the
            // single-person filter, just as cards with two or more persons do.
            var Demoted =
                Cards.Data.EmptyIfNull()
                .Where(x => (CardTypes.PersonText.Equals(x.Value.Type)))
                .Where(x => x.Value.Persons?.Person?.Count == 1)
                .Select(x => (x.Value, CardId: x.Key, PersonId: (x.Value.Persons?.Person?.FirstOrDefault()?.RecordId).EmptyIfNull()))
                .Select(v => new
                {
                    Card = v.Value,
                    v.CardId,
                    Person = People.ById.TryGetValue(v.PersonId),
                    v.PersonId
                })
                .ToList();

            foreach (var Value in Demoted)
            {
                // These are substring tests, so name order and any surrounding text in the
                // description don't matter, and a person lookup that came back null is skipped.
                if (Value.Card is not null && Value.Person is not null && Value.Card.Description.AsText().Contains(Value.Person.FirstName.Coalesce()) && Value.Card.Description.AsText().Contains(Value.Person.LastName.Coalesce()))
                {
                    yield return (Value.CardId, Value.PersonId);
                }
            }
        }
    }

    internal class DemotedCardCache_ByCardId : AsyncDictionary<string, string, (string CardId, string PersonId)>
    {
        public required DemotedCardCache Cache { protected get; init; }

        protected override IAsyncEnumerable<(string CardId, string PersonId)> GetValuesAsync()
        {
            return Cache.Values.Select(x => (x.CardId, x.PersonId)).ToAsyncEnumerable();
        }
    }

    internal class DemotedCardCache_ByPersonId : AsyncLookup<string, string, (string CardId, string PersonId)>
    {
        public required DemotedCardCache Cache { protected get; init; }

        protected override IAsyncEnumerable<(string CardId, string PersonId)> GetValuesAsync()
        {
            // The fields are swapped so PersonId fills the first slot, though the declared element
            // names still read CardId, PersonId.
            return Cache.Values.Select(x => (x.PersonId, x.CardId)).ToAsyncEnumerable();
        }
    }
}
