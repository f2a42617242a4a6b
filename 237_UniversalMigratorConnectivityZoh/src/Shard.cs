/*
 * Defines the regional sets of Zoho hosts for accounts, download and upload, and builds the OAuth
 * authorization address from a shard's accounts host. Shard is a record, so equality compares
 * these values. The static constructor builds each shard once before first use. It then gathers
 * the five regional shards into All.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.Zoho;

public record Shard : DisplayRecord, IEquatable<Shard>
{
    public string Name { get; init; } = "";

    public string Host_Accounts { get; init; } = "";
    public string Host_Download { get; init; } = "";
    public string Host_Upload { get; init; } = "";

    #region [===== DEBUG =====]

    /// <summary>
    /// Do not use for GUI!
    /// </summary>
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(Const.Brackets.Opened);
        builder.Append(Const.MultiLineSeparator);

        // The space before the closing brace is added only when PrintMembers reports output; this
        // override always returns true.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, and a separator follows only if the base wrote any, so names
        // never run together.
        if (base.PrintMembers(builder))
        {
            builder.Append(Const.Space);
        }

        builder.Append($"{nameof(Name)} = {Name}");
        builder.Append(Const.Space);
        builder.Append($"{nameof(Host_Accounts)} = {Host_Accounts}");
        builder.Append(Const.Space);
        builder.Append($"{nameof(Host_Download)} = {Host_Download}");
        builder.Append(Const.Space);
        builder.Append($"{nameof(Host_Upload)} = {Host_Upload}");

        return true;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Appends Name as data and the accounts host as postfix after whatever the base display
        // adds.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name)
            .Postfix.Add(Host_Accounts);

    }

    #endregion
}

public static class ShardExtensions
{
    #region [===== SUB-SERVICE METHODS =====]

    public static string AuthorizationUri(this Shard This)
    {
        // The address is the https scheme, then the accounts host, then the fixed path
        // /oauth/v2/auth. A null shard or None gives an empty host part.
        return $"https://{This?.Host_Accounts}/oauth/v2/auth";
    }

    #endregion
}

public static class Shards
{
    #region [===== Properties =====]

    public static Shard None { get; }

    public static Shard NA { get; }
    public static Shard EU { get; }

    public static Shard AU { get; }

    public static Shard IN { get; }

    public static Shard CN { get; }

    public static ImmutableArray<Shard> All { get; }

    #endregion
    #region [===== Constructors =====]

    static Shards()
    {
        // None sets only its name, so all three hosts keep their empty-string defaults.
        None = new Shard()
        {
            Name = "None",
        };

        NA = new Shard()
        {
            Name = "NA",
            Host_Accounts = "accounts.zoho.com",
            Host_Download = "download.zoho.com",
            Host_Upload = "upload.zoho.com",
        };

        AU = new Shard()
        {
            Name = "AU",
            Host_Accounts = "accounts.zoho.com.au",
            Host_Download = "download.zoho.com.au",
            Host_Upload = "upload.zoho.com.au",
        };

        EU = new Shard()
        {
            Name = "EU",
            Host_Accounts = "accounts.zoho.eu",
            Host_Download = "download.zoho.eu",
            Host_Upload = "upload.zoho.eu",
        };

        IN = new Shard()
        {
            Name = "IN",
            Host_Accounts = "accounts.zoho.in",
            Host_Download = "download.zoho.in",
            Host_Upload = "upload.zoho.in",
        };

        CN = new Shard()
        {
            Name = "CN",
            Host_Accounts = "accounts.zoho.com.cn",
            Host_Download = "download.zoho.com.cn",
            Host_Upload = "upload.zoho.com.cn",
        };

        // All holds the five regional shards in the order NA, AU, EU, IN, CN and leaves out None.
        All = new[] { NA, AU, EU, IN, CN }.ToImmutableArray();
    }

    #endregion
}
