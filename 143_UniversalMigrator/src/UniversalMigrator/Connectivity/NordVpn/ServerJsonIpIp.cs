/*
 * Holds an address string and an optional numeric version as an immutable record, nested inside a
 * server address entry. Its debugger summary shows the address with the version as a postfix, and
 * ToString wraps the PrintMembers output in braces.
 */
using System.Text;
using System.Text.Json;
using UniversalMigrator.Abstraction;
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public record ServerJsonIpIp : JsonRecord<long>
{
    public string Ip
    {
        get;
        init;
    } = null!;

    public long? Version
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.AddBase(base.GetDebuggerDisplayBuilder(Builder)).Data.Add(Ip).Postfix.AddExpression(Version, Resources.ServerJsonIpIp_Spacev_);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(Resources.ToString_OpenBrace_w6);

        builder.Append(Resources.ToString_OpenBrace);

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Resources.PrintMembers_AddCommaToClause);
        }

        builder.Append(Resources.ServerJsonIpIp_Ip_);

        builder.Append(Ip);

        builder.Append(Resources.ServerJsonIpIp_Version_);

        // Version is a nullable long, so a version of 4 prints as 4 and a null version prints as
        // empty text after its label.
        builder.Append(Version.ToString());

        return true;
    }
}
