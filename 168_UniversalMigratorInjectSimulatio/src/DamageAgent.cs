/*
 * Checks a damage packet against its parent matter and a fixed set of kinds, then accepts it and
 * returns the result as a completed task.
 */
namespace UniversalMigrator.Inject.Simulation.Agents;

using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class DamageAgent
    : Agent<
        DamagePacket,
        Include_Damage
    >
{
    public required Map_Id_To_Result<MatterPacket, string> Matters
    {
        protected get; init;
    }

    protected override Task<string> InjectItemAsync(
        Frame<DamagePacket> Input,
        ConcurrentInjectorAgent9Context Context )
    {
        // This agent uses GetIfPresentOrThrow for the parent matter, where the other agents use
        // GetOrThrow.
        StorageAccess.GetIfPresentOrThrow(
            Input,
            Matters,
            x => x.Final.Parent.Id,
            x => x.Final.Parent.Id );

        // Kind must be Operating, Bankruptcy or Analytical. It is passed both as the value and as
        // a selector on the frame.
        StorageAccess.AssertIfInvalid(
            Input,
            Input.Final.Kind,
            x => x.Final.Kind,

            DamagePacketKind.Operating,
            DamagePacketKind.Bankruptcy,
            DamagePacketKind.Analytical );

        return Task.FromResult(
            Accept( Input ) );
    }
}
