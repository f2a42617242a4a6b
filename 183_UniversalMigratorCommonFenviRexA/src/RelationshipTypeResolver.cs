/*
 * Resolves a relationship type from a string through the name-keyed relationship type cache.
 */
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Common.FenviRex.Agents
{
    public class RelationshipTypeResolver
        : AsyncInitializer
    {
        public required NameToRelationshipTypeApiCache ByName { protected get; init; }
        public required DisplayNameToRelationshipTypeApiCache ByDisplayName { get; init; }
        public required DescriptionToRelationshipTypeApiCache ByDescription { get; init; }

        public RelationshipTypeJson? GetRelationshipType(string Value)
        {
            RelationshipTypeJson? Result = null;

            // Blank input, such as an empty or whitespace string, maps to the cache's Unspecified
            // entry. Any other value is looked up through ById, and the result of that lookup is
            // returned.
            if (Value.IsBlank())
            {
                Result = ByName.Unspecified;
            }
            else
            {
                ByName.ById.TryGetValue(Value, out Result);
            }

            return Result;
        }

    }
}
