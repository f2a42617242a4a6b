/*
 * Models one country entry of location data as an immutable record with init-only Name, Code and a
 * nested City. ToString wraps the PrintMembers output in braces. PrintMembers lets the base record
 * print first and adds a separator only when the base reports it wrote something.
 */
using System.Text;
using System.Text.Json;
using UniversalMigrator.Abstraction;
using UniversalMigrator.Connectivity.NordVpn.Properties;

namespace UniversalMigrator.Connectivity.NordVpn;

public record LocationJsonCountry : JsonRecord<long>
{
    public string Name
    {
        get;
        init;
    } = null!;

    public string Code
    {
        get;
        init;
    } = null!;

    public LocationJsonCountryCity City
    {
        get;
        init;
    } = null!;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return Builder.AddBase(base.GetDebuggerDisplayBuilder(Builder)).Data.Add(Name);
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(Resources.ToString_OpenBrace_w);

        builder.Append(Resources.ToString_OpenBrace);

        // PrintMembers always returns true, so a space always comes before the closing brace.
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

        builder.Append(Resources.LocationJsonCountry_Name_);

        builder.Append(Name);

        builder.Append(Resources.LocationJsonCountry_Code_);

        builder.Append(Code);

        builder.Append(Resources.LocationJsonCountry_City_);

        // City is appended as an object, so the city record's own ToString nests its braced text
        // here; a null City adds nothing.
        builder.Append(City);

        return true;
    }
}
