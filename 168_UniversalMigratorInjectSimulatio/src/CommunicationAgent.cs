/*
 * Accepts a communication packet unless both its subject and its body are blank.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class CommunicationAgent : Agent<CommunicationPacket, Include_Communication>
{
    protected override Task<string> InjectItemAsync(Frame<CommunicationPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // The body is drawn from the plain text and the HTML versions after blank ones are
        // dropped, so an HTML-only message still counts as having a body.
        string body = new[] { Input.Final.Body.Text, Input.Final.Body.Html }.WhereIsNotBlank().Coalesce();

        // Require sees the subject only when there is no usable body either.
        if (Input.Final.Subject.IsBlank() && body.IsBlank())
            Require(Input, Input.Final.Subject);

        return Task.FromResult(Accept(Input));
    }
}
