/*
 * Models one server entry as an immutable record: text identity fields, a status, a load number,
 * and six nullable immutable arrays of nested records and id lists. The debugger summary layers
 * the base display, then adds Name as data, Status in the status slot, and Load with a resource
 * expression as a postfix. ToString wraps PrintMembers in braces. PrintMembers writes the base
 * members first, then every property in a fixed order, each behind its own resource label.
 */
using System.Collections.Immutable;
using System.Text;
using UniversalMigrator.Abstraction;
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public record ServerJson : JsonBase
{
    public string Name
    {
        get;
        init;
    } = null!;

    public string Station
    {
        get;
        init;
    } = null!;

    public string IpV6_Station
    {
        get;
        init;
    } = null!;

    public string Hostname
    {
        get;
        init;
    } = null!;

    public ConnectivityStatus Status
    {
        get;
        init;
    }

    public long Load
    {
        get;
        init;
    }

    /// <summary>
    /// Nullable, so null stays distinct from an empty array; the same holds for the five arrays
    /// below.
    /// </summary>
    public ImmutableArray<ServerJsonIp>? Ips
    {
        get;
        init;
    }

    public ImmutableArray<ServerJsonSpecification>? Specifications
    {
        get;
        init;
    }

    public ImmutableArray<ServerJsonTechnology>? Technologies
    {
        get;
        init;
    }

    public ImmutableArray<long>? Group_Ids
    {
        get;
        init;
    }

    public ImmutableArray<long>? Service_Ids
    {
        get;
        init;
    }

    public ImmutableArray<long>? Location_Ids
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.AddBase(base.GetDebuggerDisplayBuilder(Builder)).Data.Add(Name).Status.Add(Status).Postfix.AddExpression(Load, Resources.ServerJson_N_SpaceLoadPercent_);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(Resources.ToString_OpenBrace_wiqirwtuvxycz);

        builder.Append(Resources.ToString_OpenBrace);

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    /// <summary>
    /// Always returns true, so ToString always writes a space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(Resources.PrintMembers_AddCommaToClause);
        }

        builder.Append(Resources.LocationJsonCountry_Name_);

        builder.Append(Name);

        builder.Append(Resources.ServerJson_Station_);

        builder.Append(Station);

        builder.Append(Resources.ServerJson_IpV6Station_);

        builder.Append(IpV6_Station);

        builder.Append(Resources.ServerJson_Hostname_);

        builder.Append(Hostname);

        builder.Append(Resources.ServerJson_Status_);

        builder.Append(Status.ToString());

        builder.Append(Resources.ServerJson_Load_);

        builder.Append(Load.ToString());

        builder.Append(Resources.ServerJson_Ips_);

        // Nullable.ToString yields empty text when there is no value, so a null Ips prints its
        // label with nothing after it. The same applies to each array below, and no element is
        // visited by this method.
        builder.Append(Ips.ToString());

        builder.Append(Resources.ServerJson_Specifications_);

        builder.Append(Specifications.ToString());

        builder.Append(Resources.ServerJson_Technologies_);

        builder.Append(Technologies.ToString());

        builder.Append(Resources.ServerJson_GroupIds_);

        builder.Append(Group_Ids.ToString());

        builder.Append(Resources.ServerJson_ServiceIds_);

        builder.Append(Service_Ids.ToString());

        builder.Append(Resources.ServerJson_LocationIds_);

        builder.Append(Location_Ids.ToString());

        return true;
    }
}
