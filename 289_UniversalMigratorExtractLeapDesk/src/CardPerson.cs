/*
 * Pairs a card with one of its people, and supplies a debugger display that shows both of them.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribePerson;
using Person = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeCard.Person;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal record CardPerson(
        Card Card,
        Person Person
    ) : DisplayRecord()
{
    public Card Card
    { get; init; } = Card;

    public Person Person
    { get; init; } = Person;

    /// <summary>
    /// Shows the card's full name next to the person's first and last names joined by a space.
    /// Blank parts are skipped, so "Ann" with a blank last name shows as "Ann".
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddNameValue(
            Card.FullName,
            new string[]
            {   Person.FirstName,
                Person.LastName,
            }
            .WhereIsNotBlank()
            .JoinSpace());
    }
}
