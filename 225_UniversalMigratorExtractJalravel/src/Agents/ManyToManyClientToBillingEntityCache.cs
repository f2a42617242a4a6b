/*
 * Maps each parent LinkId to the ids of Entity children linked through the Client_BillingContact
 * attribute, with both names compared uppercased by ManyToManyFilter.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Objects;
using UniversalMigrator.Extract.Jalravel.Xml;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyClientToBillingEntityCache : ManyToManyFilter
    {
        public ManyToManyClientToBillingEntityCache() : base(ManyToManyMembers.Client_BillingContact,
                                                             ManyToManyMembers.Entity) { }
    }
}
