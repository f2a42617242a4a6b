/*
 * Indexes links by parent LinkId and AttributeId as stored, while ManyToManySearch uppercases the
 * attribute it looks up.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class ManyToManyLookup_ByLinkAttribute : AsyncLookup<(long, string), ManyToMany, ManyToMany>.FromQuery<ManyToManyCache>
    {
        protected override (long, string) GetId(ManyToMany Input)
        {
            return (Input.Parent.LinkId, Input.Parent.AttributeId);
        }
    }
}
