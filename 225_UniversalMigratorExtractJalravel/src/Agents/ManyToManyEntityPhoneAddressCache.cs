/*
 * Maps each parent LinkId to the ids of PhoneAddresses children linked through the
 * Entity_PhoneAddresses attribute, with both names compared uppercased by ManyToManyFilter.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Objects;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyEntityPhoneAddressCache : ManyToManyFilter
    {
        public ManyToManyEntityPhoneAddressCache() : base(ManyToManyMembers.Entity_PhoneAddresses,
                                                          ManyToManyMembers.PhoneAddresses) { }
    }
}
