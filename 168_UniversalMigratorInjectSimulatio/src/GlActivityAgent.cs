/*
 * Validates a GlActivity packet. The parent must be of matter type, and the matter and
 * GlBankAccount ids are resolved through the two injected maps. A zero amount is rejected before
 * the frame is accepted, and the result is returned as a completed task.
 */
namespace UniversalMigrator.Inject.Simulation.Agents;

using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

internal class GlActivityAgent
    : Agent<
        GlActivityPacket,
        Include_GlActivity
    >
{
    public required Map_Id_To_Result<MatterPacket, string>
        Matters { protected get; init; }

    public required Map_Id_To_Result<GlBankAccountPacket, string>
        BankAccounts { protected get; init; }

    protected override Task<string> InjectItemAsync(
        Frame<GlActivityPacket> Input,
        ConcurrentInjectorAgent9Context Context )
    {
        // The type check runs first, so the Matters lookup only happens for parents typed as
        // MatterPacket.
        StorageAccess.AssertIfInvalid(
            Input,
            Input.Final.Parent.Type,
            x => x.Final.Parent.Type,
            MigrationDbContextTables.MatterPacket );

        StorageAccess.GetOrThrow(
            Input,
            Matters,
            x => x.Final.Parent.Id,
            x => x.Final.Parent.Id );

        StorageAccess.GetOrThrow(
            Input,
            BankAccounts,
            x => x.Final.GlBankAccount.Id,
            x => x.Final.GlBankAccount.Id );

        // Decimal equality ignores scale, so 0M, 0.00M and -0.00M all match. The amount text is
        // reported through the Kind selector.
        if ( (Input.Final.Amount == 0.00M) )
        {
            throw StorageAccess.InvalidValue( Input, Input.Final.Amount.ToString(), x => x.Final.Kind );
        }

        return Task.FromResult(
            Accept( Input ) );
    }
}
