namespace UniversalMigrator.Connectivity.SalesForceBase.Json;
/// <summary>
/// Email Message Relation Command.
/// </summary>
public record EmailMessageRelationCommandBase : CommandBase
{
    /// <summary>
    /// Email Message ID.
    /// </summary>
    public string EmailMessageId
    {
        // Each property is init-only, so a command is fixed once built and a change means a new
        // copy made with a with-expression.
        get;
        init;
    }

    /// <summary>
    /// Relation Address.
    /// </summary>
    public string RelationAddress
    {
        get;
        init;
    }

    /// <summary>
    /// Relation ID.
    /// </summary>
    public string RelationId
    {
        get;
        init;
    }

    /// <summary>
    /// Relation Type.
    /// </summary>
    public string RelationType
    {
        get;
        init;
    }
}
