/*
 * Maps each parent LinkId to the ids of Entity children linked through the Client_ClientName
 * attribute, with both names compared uppercased by ManyToManyFilter.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Objects;
using UniversalMigrator.Extract.Jalravel.Xml;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyClientToEntityCache : ManyToManyFilter
    {
        public ManyToManyClientToEntityCache() : base(ManyToManyMembers.Client_ClientName,
                                                      ManyToManyMembers.Entity) { }
    }
}
