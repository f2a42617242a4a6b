/*
 * Describes one Harvest endpoint set: a name plus API, authorization and token host names. The
 * debugger shows it as the name followed by the API host.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public record Shard : System.DisplayRecord
{
    public Shard()
    {
        // Chained assignment sets all four to empty before any object initializer runs, so unset
        // hosts are empty rather than null, as Shards.None relies on.
        Name            =   ApiHostName     =   AuthHostName    =   TokenHostName
                        =   string.Empty;
    }

    public string                                           Name
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string                                           ApiHostName
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string                                           AuthHostName
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public string                                           TokenHostName
    {
        get;

#pragma warning disable CS8852
        init;
#pragma warning restore CS8852
    }

    public override System.DisplayBuilder                   GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(ApiHostName);
}
