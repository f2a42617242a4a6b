/*
 * Finds or creates a practice area on the target whose title equals the packet's computed subject,
 * returning the existing or new record, or null without a default client.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dordelio;
using UniversalMigrator.Storage;

#nullable disable

namespace UniversalMigrator.Inject.Dordelio.Agents;

internal class PracticeAreaAgent : Agent<PracticeAreaPacket, Include_PracticeArea>
{
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<object?> InjectItemAsync(Frame<PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        PracticeAreaJson? Output = null;

        ApiClient? ApiClient = ApiClients.DefaultClient;
        if (ApiClient != null)
        {
            string Subject = Input.Final.Subject_Computed();
            // Fetches the full practice-area list on every call and picks the first title that
            // matches the subject with Equals.
            Output = Output ?? (await ApiClient.PracticeAreas.ListAsync().ToListAsync().DefaultAwait()).Where(x => x.Title.AsText().Equals(Subject)).FirstOrDefault();
            // Inserts only when no match exists, so a title already present, such as one created
            // by an earlier run, is reused rather than duplicated.
            if (Output == null)
            {
                PracticeAreaCommand Command = new PracticeAreaCommand { Title = Subject }.WithMeta(Input);
                Output = await ApiClient.PracticeAreas.InsertAsync(Command).DefaultAwait();
            }
        }

        return Output;
    }
}
