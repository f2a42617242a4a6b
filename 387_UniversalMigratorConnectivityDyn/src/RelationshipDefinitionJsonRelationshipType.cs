/*
 * Relationship kinds, numbered from 0, so Unknown is the default value.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase
{
    public enum RelationshipDefinitionJsonRelationshipType
    {
        Unknown,
        OneToManyRelationship,
        ManyToManyRelationship,
    }
}
