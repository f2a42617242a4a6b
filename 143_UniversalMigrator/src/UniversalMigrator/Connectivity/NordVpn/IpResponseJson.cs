/*
 * Records that hold a deserialized IP-lookup reply (address, provider, place and coordinates)
 * along with host and coordinate sub-records. Each record overrides GetDebuggerDisplayBuilder to
 * add its key values to the base display. The main record's display also uses the GetLocation
 * extension to add a readable place.
 */
using System.Text.Json;
using UniversalMigrator.Resources;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NordVpn;

public record IpResponseJson : JsonRecord
{
    public string Ip
    {
        get;
        init;
    }

    public string Isp
    {
        get;
        init;
    }

    public long? Isp_Asn
    {
        get;
        init;
    }

    public string Country
    {
        get;
        init;
    }

    public string Country_Code
    {
        get;
        init;
    }

    public string Region
    {
        get;
        init;
    }

    /// <summary>
    /// The attribute binds the JSON member state_code to this property, so the value is read under
    /// that name instead of one derived from Region_Code.
    /// </summary>
    [JsonPropertyName("state_code")]
    public string Region_Code
    {
        get;
        init;
    }

    public string City
    {
        get;
        init;
    }

    public string Zip_Code
    {
        get;
        init;
    }

    public decimal? Latitude
    {
        get;
        init;
    }

    public decimal? Longitude
    {
        get;
        init;
    }

    public bool Protected
    {
        get;
        init;
    }

    public bool Gdpr
    {
        get;
        init;
    }

    public IpResponseJsonCoordinates Coordinates
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Ip).Postfix.Add(this.GetLocation());
}

public static class IpResponseJsonExtensions
{
    /// <summary>
    /// A null record yields MessageJson.UnknownLocation. Otherwise the parts are joined as city,
    /// region, country, e.g. "Oslo", "Oslo", "Norway" gives "Oslo, Oslo, Norway". A null or empty
    /// part is not skipped and leaves a blank slot between commas.
    /// </summary>
    public static string GetLocation(this IpResponseJson This)
        => This is null ? MessageJson.UnknownLocation : $"{This.City}, {This.Region}, {This.Country}";
}

public record IpResponseJsonHost : JsonRecord
{
    public string IpAddress
    {
        get;
        init;
    }

    public long Prefix_Len
    {
        get;
        init;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{IpAddress}/{Prefix_Len}");
}

public record IpResponseJsonCoordinates : JsonRecord
{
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
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add($"{Latitude}, {Longitude}");
}
