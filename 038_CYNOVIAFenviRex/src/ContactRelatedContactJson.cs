/*
 * Relationship records keyed by string that link two contacts with a relationship label.
 */
namespace CYNOVIA.FenviRex;

public record ContactRelatedContactJson : JsonBase<string, ContactRelatedContactForeignKeysJson>
{
    public string Relationship
    {
        get;
        init;
    }
}

public record ContactRelatedContactForeignKeysJson : ForeignKeysJson
{
    /// <summary>
    /// Both contact ids are non-nullable, so an unset value reads as 0.
    /// </summary>
    public long FromContact
    {
        get;
        init;
    }

    public long ToContact
    {
        get;
        init;
    }
}
