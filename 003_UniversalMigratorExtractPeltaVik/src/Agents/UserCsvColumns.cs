/*
 * Holds the default header names that UserCsvConfiguration uses to find each user column, one
 * single-element array per column.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Extract.PeltaVik.Agents
{
    public static class UserCsvColumns
    {
        /// <summary>
        /// AsImmutableArray wraps the collection-expression array without copying it, and nothing
        /// else holds that array, so its contents stay fixed.
        /// </summary>
        public static ImmutableArray<string> UserGuid { get; }
            = ImmutableCollectionsMarshal.AsImmutableArray(
                ["user_guid"]);

        public static ImmutableArray<string> DisplayName { get; }
            = ImmutableCollectionsMarshal.AsImmutableArray(
                ["display_name"]);

        public static ImmutableArray<string> Email { get; }
            = ImmutableCollectionsMarshal.AsImmutableArray(
                ["email"]);

        public static ImmutableArray<string> Disabled { get; }
            = ImmutableCollectionsMarshal.AsImmutableArray(
                ["Disabled"]);
    }
}
