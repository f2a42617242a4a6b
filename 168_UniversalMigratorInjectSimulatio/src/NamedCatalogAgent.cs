/*
 * Base for catalog-style agents whose packets carry a subject and a description, accepting any
 * packet that has at least one of the two.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal abstract class NamedCatalogAgent<TPacket, TOptions> : Agent<TPacket, TOptions> where TPacket : Packet, ISubject, IDescription, new() where TOptions : class
{
    protected override Task<string> InjectItemAsync(Frame<TPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Take Subject "" and Description "Litigation": the condition is false, Require is
        // skipped, and the packet is accepted on its description alone.
        if (Input.Final.Subject.IsBlank() && Input.Final.Description.IsBlank())
            Require(Input, Input.Final.Subject);
    
        return Task.FromResult(Accept(Input));
    }
}
