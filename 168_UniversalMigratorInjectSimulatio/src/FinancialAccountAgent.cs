/*
 * Checks a bank account packet, asserting that its kind is one of the listed values, and then runs
 * the named catalog name check.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.Simulation.Agents;

internal class FinancialAccountAgent : NamedCatalogAgent<GlBankAccountPacket, Include_GlBankAccount>
{
    protected override Task<string> InjectItemAsync(Frame<GlBankAccountPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        // Checking and Savings are the two values passed as allowed here. The kind check runs
        // before the base check on name and description.
        StorageAccess.AssertIfInvalid(Input, x => x.Final.Kind, GlBankAccountPacketKinds.Checking, GlBankAccountPacketKinds.Savings);
        return base.InjectItemAsync(Input, Context);
    }
}
