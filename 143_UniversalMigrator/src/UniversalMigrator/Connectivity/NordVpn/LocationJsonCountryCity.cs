/*
 * Models one city inside a country entry, with an init-only name, DNS name and coordinates, and a
 * debugger summary that shows only Name. Its text form is built the same way as the country
 * record's, which embeds this text through its City member.
 */
using System.Text;
using System.Text.Json;
using UniversalMigrator.Abstraction;
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public record LocationJsonCountryCity : JsonRecord<long>
{
    public string Name
    {
        get;
        init;
    } = null!;


    public string Dns_Name
    {
        get;
        init;
    } = null!;

    public double Latitude
    {
        get;
        init;
    }

    public double Longitude
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.AddBase(base.GetDebuggerDisplayBuilder(Builder)).Data.Add(Name);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(Resources.ToString_OpenBrace_wi);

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
        // A separator follows only when the base record reports it printed members, so no stray
        // separator appears when the base printed none.
        if (base.PrintMembers(builder))
        {
            builder.Append(Resources.PrintMembers_AddCommaToClause);
        }

        builder.Append(Resources.LocationJsonCountry_Name_);

        builder.Append(Name);

        builder.Append(Resources.LocationJsonCountryCity_DnsName_);

        builder.Append(Dns_Name);

        builder.Append(Resources.LocationJsonCountryCity_Latitude_);

        // double.ToString() with no arguments follows the current culture, so the decimal
        // separator may be a comma, for example 52,37 instead of 52.37.
        builder.Append(Latitude.ToString());

        builder.Append(Resources.LocationJsonCountryCity_Longitude_);

        builder.Append(Longitude.ToString());

        return true;
    }
}
