/*
 * Maps each parent LinkId to the ids of PostalAddresses children linked through the
 * Entity_PostalAddresses attribute, with both names compared uppercased by ManyToManyFilter.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Objects;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyEntityPostalAddressCache : ManyToManyFilter
    {
        public ManyToManyEntityPostalAddressCache() : base(ManyToManyMembers.Entity_PostalAddresses,
                                                           ManyToManyMembers.PostalAddresses) { }
    }
}
