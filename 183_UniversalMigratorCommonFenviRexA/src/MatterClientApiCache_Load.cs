/*
 * Builds a lookup of one chosen relationship per Action link from the relationship cache. It drops
 * any relationship whose participant is found in the user-by-contact lookup. GetValuesAsync groups
 * the rest by Action link and picks at most one per group, first by the single-contact rule and
 * then by the role-name detectors. Groups with no pick are left out, and GetId keys each pick by
 * that same Action link.
 */
using System.Linq;
using UniversalMigrator.Agents;
using CYNOVIA.FenviRex;
using System.Collections.Immutable;

namespace UniversalMigrator.Common.FenviRex.Agents
{
    public class MatterClientApiCache_Load
        : AsyncDictionary<long, RelationshipJson>
    {
        public required RelationshipApiCache Cache { protected get; init; }
        public required RelationshipTypeApiCache RelationshipTypes { protected get; init; }

        public required UserApiCache_ByContactId UserApiCache_ByContactId { protected get; init; }

        public required Detect_MatterClient_When_OnlyOneContactIsLinked Detect_MatterClient_When_OnlyOneContactIsLinked { protected get; init; }
        public required Detect_MatterClient_When_ContactHasRole_Resolved Detect_MatterClient_When_ContactHasRole { protected get; init; }

        /// <summary>
        /// A relationship without an Action link keys under 0, which matches the null group that
        /// GetValuesAsync forms for such relationships.
        /// </summary>
        protected override long GetId(RelationshipJson Input)
            => Input.Links?.Action ?? 0;

        protected override async IAsyncEnumerable<RelationshipJson> GetValuesAsync()
        {
            var Items = Cache.SafeValues
                .Where(x => UserApiCache_ByContactId.ByIds.TryGetValue(x.Links?.Participant).Any() is false)
                .GroupBy(x => x.Links?.Action)
                .Select(G => G.ToList())
                .ToList();

            foreach (var Group in Items)
            {
                RelationshipJson? Result = null;

                // A group of exactly one relationship is taken as it is, with no role check, but
                // only while that detector is enabled.
                if (Result is null && Detect_MatterClient_When_OnlyOneContactIsLinked.IsEnabled() && Group.Count is 1)
                {

                    Result = Group.FirstOrDefault();
                }

                if (Result is null)
                {
                    // The role name is the first non-blank of the type's description, display name
                    // and name. Contacts are sorted by it case-insensitively, then by Id.
                    var ContactsWithRoles = Group
                        .Select(x => new { Relationship = x, Role = RelationshipTypes.ById.TryGetValue(x.Links?.ParticipantType) })
                        .Select(x => new { x, RoleName = new[] { x.Role?.Description, x.Role?.DisplayName, x.Role?.Name }.WhereIsNotBlank().Coalesce() })
                        .OrderBy(x => x.RoleName.ToUpperInvariant())
                        .ThenBy(x => x.x.Relationship.Id)
                        .Select(R => new { R.RoleName, R.x.Relationship })
                        .ToList();

                    // Detectors are tried in their own order, each against every sorted contact,
                    // so an earlier detector outranks contact order. Example: contacts Adverse (Id
                    // 3) and Client (Id 7), with one detector matching Client, pick Id 7.
                    Result = Detect_MatterClient_When_ContactHasRole.Values
                        .SelectMany(x => ContactsWithRoles, (x, y) => new { x, y })
                        .Where(x => x.x.IsMatch(x.y.RoleName))
                        .Select(x => new { x.x, x.y.RoleName, x.y.Relationship })
                        .ToList()
                        .FirstOrDefault()
                        ?.Relationship;
                }

                if (Result is not null)
                    yield return Result;
            }
        }
    }
}
