/*
 * Pairs a parent's id with its type name, both init-only strings.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public interface IHasParentId
{
    string ParentId { get; init; }

    string ParentType { get; init; }
}
