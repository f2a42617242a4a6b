/*
 * Caches billing-code object instances under the protected billing-codes definition name. After
 * the base load, it picks out the default time-entry, hard-cost and soft-cost codes by name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase
{
    public class BillingCodeInstanceApiCache : ObjectInstanceApiCache
    {
        public BillingCodeInstanceApiCache() : base(ProtectedObjectDefinitionNames.BillingCodes) { }

        public ObjectInstanceJson TimeEntry { get; private set; }

        public ObjectInstanceJson HardCost { get; private set; }

        public ObjectInstanceJson SoftCost { get; private set; }

        protected override async Task InitializeAsync()
        {
            // Base initialization runs first so that Values holds the loaded instances before they
            // are searched.
            await base.InitializeAsync();

            // FirstOrDefault leaves the property null when no instance's name text equals the
            // default, and it takes the first one when several match.
            TimeEntry = Values.Where(x => x.Name.AsText().Equals(DefaultBillingCodes.TimeEntry)).FirstOrDefault();

            HardCost = Values.Where(x => x.Name.AsText().Equals(DefaultBillingCodes.HardCost)).FirstOrDefault();

            SoftCost = Values.Where(x => x.Name.AsText().Equals(DefaultBillingCodes.SoftCost)).FirstOrDefault();
        }
    }
}
