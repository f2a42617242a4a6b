/*
 * Validates a snippet-to-user assignment by checking that the snippet exists in the database
 * context and the assigned user is in Users, then accepts it.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    class TextSnippetUserAgent : Agent<TextSnippetAssignedToEntityPacket, Include_TextSnippetAssignedToUser>
    {
        public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

        protected override Task<string> InjectItemAsync(
            Frame<TextSnippetAssignedToEntityPacket> Input,
            ConcurrentInjectorAgent9Context Context 
        )
        {
            string SnippetId = Input.Final.TextSnippet.Id;

            var TextSnippetFrame = Context.DbContext.Set<Frame<TextSnippetPacket>>();
            // Because || short-circuits, a blank id throws before the Any query runs; otherwise
            // the id must match a stored TextSnippetPacket frame.
            if (SnippetId.IsBlank() || !TextSnippetFrame.Any(x => x.Id == SnippetId))
            {
                throw FrameExceptions.MissingTextSnippet(SnippetId);
            }

            StorageAccess.GetOrThrow(Input, Users, x => x.Final.AssignedTo.Id);
            return Task.FromResult(Accept(Input));
        }  
    }
}
