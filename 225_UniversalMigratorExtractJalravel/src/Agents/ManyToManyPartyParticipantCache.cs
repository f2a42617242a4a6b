/*
 * Maps each parent LinkId to the ids of Entity children linked through Party_Party, whose text is
 * Party, so the attribute matched is PARTY.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Objects;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyPartyParticipantCache : ManyToManyFilter
    {
        public ManyToManyPartyParticipantCache() : base(ManyToManyMembers.Party_Party,
                                                        ManyToManyMembers.Entity) { }
    }
}
