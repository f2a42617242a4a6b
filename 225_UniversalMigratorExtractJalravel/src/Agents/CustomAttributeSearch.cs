/*
 * Looks up custom attribute values for an object id, optionally narrowed by attribute name or by
 * name and role, through three injected caches. Name and role are uppercased, and a null one
 * becomes T.String, before the key is built. This matches how the ByIdName and ByIdNameRole caches
 * key their entries, so names and roles match regardless of case. A null id returns an empty
 * sequence without consulting any cache.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents
{
    internal class CustomAttributeSearch : AsyncInitializer
    {
        public required CustomAttributeValueCache_ById Values_ById { protected get; init; }

        public required CustomAttributeValueCache_ByIdName Values_ByIdName { protected get; init; }

        public required CustomAttributeValueCache_ByIdNameRole Values_ByIdNameRole { protected get; init; }

        public IEnumerable<CustomAttributeValue> ById(long? Id)
        {
            IEnumerable<CustomAttributeValue> Result = [];

            if (Id.HasValue)
            {
                Result = Values_ById.ByIds
                                    .TryGetValue(Id);
            }

            return Result;
        }

        public IEnumerable<CustomAttributeValue> ByIdName(long? Id, string Name)
        {
            IEnumerable<CustomAttributeValue> Result = [];

            Name = Name?.ToUpperInvariant() ?? T.String;

            if (Id.HasValue)
            {
                // HasValue was already checked, so the default fallback is never taken; this only
                // unwraps the nullable for the tuple key.
                long Id2 = Id ?? default;

                (long, string) Key = (Id2, Name);

                Result = Values_ByIdName.ByIds
                                        .TryGetValue(Key);
            }

            return Result;
        }

        public IEnumerable<CustomAttributeValue> ByIdNameRole(long? Id, string Name, string Role)
        {
            IEnumerable<CustomAttributeValue> Result = [];

            Name = Name?.ToUpperInvariant() ?? T.String;
            Role = Role?.ToUpperInvariant() ?? T.String;

            if (Id.HasValue)
            {
                long Id2 = Id ?? default;

                (long, string, string) Key = (Id2, Name, Role);

                Result = Values_ByIdNameRole.ByIds.TryGetValue(Key);
            }

            return Result;
        }
    }
}
