/*
 * Relationship-type records add no foreign keys beyond what ForeignKeysJson declares.
 */
namespace CYNOVIA.FenviRex;

public record RelationshipTypeForeignKeysJson : ForeignKeysJson
{
}
