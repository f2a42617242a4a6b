/*
 * Supplies the destination matter id as an asynchronously resolved value, parsed from the
 * Destination_MatterId engine option; when that option does not parse as a long, the value is
 * null.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors
{
    internal class MatterIdResolver : AsyncValue<long?>
    {
        public required MigrationEngineOptions Options { protected get; init; }

        protected override async Task<long?> GetValueAsync()
        {
            long? ret = default;
            if (Options.Destination_MatterId.Parse().AsLong().TryGetValue() is long ID)
            {
                ret = ID;
            }
            return ret;
        }
    }
}
