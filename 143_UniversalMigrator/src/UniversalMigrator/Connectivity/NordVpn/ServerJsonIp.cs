/*
 * Models one address entry of a server as an immutable record that pairs a Type with a nested
 * ServerJsonIpIp holding the address text and version. The debugger summary shows the type, the
 * address and, as a postfix, the version with a resource expression. ToString and PrintMembers
 * build a braced text form as the sibling records do.
 */
using System.Text;
using UniversalMigrator.Abstraction;
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public record ServerJsonIp : JsonBase
{
    public ServerJsonIpType Type
    {
        get;
        init;
    }

    public ServerJsonIpIp Ip
    {
        get;
        init;
    } = null!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The null-conditional reads pass null instead of throwing when Ip is null.
        return Builder.AddBase(base.GetDebuggerDisplayBuilder(Builder)).Data.Add(Type).Data.Add(Ip?.Ip).Postfix.AddExpression(Ip?.Version, Resources.ServerJsonIp__IPv_);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(Resources.ToString_OpenBrace_wt);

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

        builder.Append(Resources.ServerJsonIp_Type_);

        builder.Append(Type.ToString());

        builder.Append(Resources.ServerJsonIp_Ip_);

        builder.Append(Ip);

        return true;
    }
}
