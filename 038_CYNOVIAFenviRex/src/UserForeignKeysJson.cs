namespace CYNOVIA.FenviRex;

/// <summary>
/// Users carry no foreign keys that the tool reads.
/// </summary>
public record UserForeignKeysJson : ForeignKeysJson
{
}
