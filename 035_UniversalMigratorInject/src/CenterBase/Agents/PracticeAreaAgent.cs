/*
 * Injects each practice-area packet as an object instance of the type recorded in Model. It reuses
 * an existing instance whose name matches and creates one only when none does. The instance id
 * becomes the item's result. Without an API client or a type id, nothing is written and null is
 * returned.
 */
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.CenterBase.Agents;

using PacketType = PracticeAreaPacket;

internal class PracticeAreaAgent : Agent<PracticeAreaPacket, string, Include_PracticeArea>
{
    public required PracticeAreaDefinitionApiCache Model { protected get; init; }

    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

    protected override async Task<string> InjectItemAsync(Frame<PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        string? Id = null;

        if (ApiClients.BestOrAny(Input) is ApiClient ApiClient
            && Model.ObjectDefinition_TypeId is { } TypeId)
        {
            var Name = Input.Final.Subject_Computed();

            // Scans every instance of the type and keeps the first whose name text equals the
            // computed subject by string.Equals, so a name that differs only in case does not
            // match.
            if (Id.IsBlank())
                Id = (await (await ApiClient.ObjectInstances.GetQueryAsync(TypeId, Context.Token).DefaultAwait())
                    .AsItems()
                    .Where(x => x.Name.AsText().Equals(Name)).FirstOrDefaultAsync().DefaultAwait())
                    ?.Id;

            if (Id.IsBlank())
            {
                CommandBuilder Command = new CommandBuilder()
                    .Add(Model.Field_Name, Name)
                    .Add(Model.Field_Description, Input.Final.Description_Computed())
                    .Add(Model.Field_DisplayNumber, Input.Final.ReferenceCode)
                    .WithMeta(Model, Input);

                Id = await ApiClient.ObjectInstances.UpsertAsync(TypeId, Input.Result.Id, Command).DefaultAwait();
            }
        }

        return Id;
    }
}
