namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     Creates a fully-formed email address for a person. Each shape is its own
///     generator, so a generator only has to decide what the address is made of.
/// </summary>
public abstract class EmailAddressGenerator {
    protected abstract PlaceKind Kind { get; }

    /// <summary>
    ///     What follows the "@". A personal address takes any free mail host
    ///     going; a work address is the company's own host.
    /// </summary>
    protected abstract string Domain(INamedPerson person);

    /// <summary>
    /// The cast throws unless the person is also an Entity.
    /// </summary>
    public EmailAddress Generate(INamedPerson person) {
        return new EmailAddress {
            Owner = (Entity)person,
            Kind = Kind,
            Address = (Local(person) + '@' + Domain(person)).ToLowerInvariant()
        };
    }

    /// <summary>
    ///     The part before the "@": first name and last name with a dot between
    ///     them. <see cref="Generate" /> lowercases the whole address.
    /// </summary>
    protected virtual string Local(INamedPerson person) {
        // Names are used unchanged, so spaces or apostrophes inside them end up in the address.
        return person.FirstName + '.' + person.LastName;
    }
}
