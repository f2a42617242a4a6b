/*
 * Builds a work local part from the first initial and the surname, while the base class supplies
 * the company's host.
 */
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>"jsmith".</summary>
public sealed class FirstInitialLastNameWorkEmailAddressGenerator : WorkEmailAddressGenerator {
    public FirstInitialLastNameWorkEmailAddressGenerator(Company company) : base(company) { }

    protected override string Local(INamedPerson person) => $"{person.FirstName[0]}{person.LastName}";
}
