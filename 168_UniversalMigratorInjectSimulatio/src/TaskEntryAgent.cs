/*
 * Validates a task entry frame's subject and stage, then accepts it; no other packets are looked
 * up, so no maps are injected.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Simulation.Agents
{
    class TaskEntryAgent : Agent<TaskEntryPacket, Include_TaskEntry>
    {
        protected override Task<string> InjectItemAsync(
            Frame<TaskEntryPacket> Input,
            ConcurrentInjectorAgent9Context Context
        )
        {
            Require(Input, Input.Final.Subject);
            // Only Incomplete and Complete are listed as allowed stages.
            StorageAccess.AssertIfInvalid(Input, Input.Final.Stage, x => x.Final.Stage, [ TaskEntryPacketStage.Incomplete, TaskEntryPacketStage.Complete ]);

            return Task.FromResult(Accept(Input));
        }
    }
}
