/*
 * Builds a work local part by joining first name and surname with no dot, unlike the base class's
 * dotted default.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>"johnsmith".</summary>
public sealed class FirstNameLastNameWorkEmailAddressGenerator : WorkEmailAddressGenerator {
    public FirstNameLastNameWorkEmailAddressGenerator(Company company) : base(company) { }

    protected override string Local(INamedPerson person) => person.FirstName + person.LastName;
}
