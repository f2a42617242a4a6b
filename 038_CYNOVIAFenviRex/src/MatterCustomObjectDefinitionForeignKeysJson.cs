/*
 * Foreign keys of a custom object definition, holding only a nullable ActionType reference.
 */
namespace CYNOVIA.FenviRex
{
    public record MatterCustomObjectDefinitionForeignKeysJson : ForeignKeysJson
    {
        public long? ActionType { get; init; }
    }
}
