/*
 * Maps each parent LinkId to the ids of Party children linked through the Entity_Parties
 * attribute, with both names compared uppercased by ManyToManyFilter.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Objects;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyEntityPartyParticipantCache : ManyToManyFilter
    {
        public ManyToManyEntityPartyParticipantCache() : base(ManyToManyMembers.Entity_Parties,
                                                              ManyToManyMembers.Party) { }
    }
}
