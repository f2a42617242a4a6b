/*
 * Indexes precedents by PrecedentId, drawing them from the shared PrecedentProfilesCache. The
 * values come from the child Precedent and Hyperlink entries of each listed precedent, not from
 * the listed precedents themselves, and they are gathered into a list before being handed out as
 * an async sequence.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class PrecedentCache : AsyncDictionary<string, PrecedentBase>
{
    public required PrecedentProfilesCache Cache { protected get; init; }

    protected override string GetId(PrecedentBase Input)
    {
        return Input.PrecedentId;
    }

    protected override IAsyncEnumerable<PrecedentBase> GetValuesAsync()
    {
        // For example, a listed precedent with two Precedent entries and one Hyperlink entry
        // contributes three items, with its Precedent entries first.
        return (Cache.Value?.ProfilePrecedentLists?.Precedents).EmptyIfNull()
            .Select(x => new {
                x = x,
                AssociatedMatters = x.Precedent.EmptyIfNull().OfType<PrecedentBase>().ToList(),
            })
            .Select(x => new {
                x = x,
                Hyperlinks = x.x.Hyperlink.EmptyIfNull().OfType<PrecedentBase>().ToList(),
            })
            .Select(x => new {
                x = x,
                Combined = EnumerableHelpers.SelectMany(new List<PrecedentBase>[]
                {
                    x.x.AssociatedMatters,
                    x.Hyperlinks,
                }).ToList(),
            })
            .SelectMany(x => x.Combined)
            .ToList()
            .ToAsyncEnumerable();
    }
}
