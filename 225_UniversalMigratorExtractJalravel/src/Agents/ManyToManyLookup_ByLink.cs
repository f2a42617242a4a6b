/*
 * Indexes the deduplicated links from ManyToManyCache by parent LinkId, keeping whole ManyToMany
 * rows as values.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyLookup_ByLink : AsyncLookup<long, ManyToMany, ManyToMany>.FromQuery<ManyToManyCache>
    {
        protected override long GetId(ManyToMany Input)
        {
            return Input.Parent.LinkId;
        }
    }
}
