/*
 * Matches property definitions against sets of object types.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles;

/// <summary>
///     Useful methods on <see cref="PropertyDefinitionJson" />
/// </summary>
public static class PropertyDefinitionJsonExtensions
{
    /// <summary>
    /// False for a null definition or when no non-null types remain; for example, ObjectType 5 with
    /// types {null, 5} gives true.
    /// </summary>
    public static bool HasObjectType(this PropertyDefinitionJson This, params IEnumerable<long?> Types)
        => This != null
        && (This.AllObjectTypes && Types.WhereIsNotNull().ToHashSet().Any()
         || !This.AllObjectTypes && Types.WhereIsNotNull().ToHashSet().Contains(This.ObjectType));
}
