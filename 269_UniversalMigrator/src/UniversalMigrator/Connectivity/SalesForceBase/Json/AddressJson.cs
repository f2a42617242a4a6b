/*
 * Holds an address as optional strings, coordinates included, and tests whether it has a street.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public record AddressJson : DisplayRecord
{
    /// <summary>
    /// Appends the street to the base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Street);
    }

    // https://developer.salesforce.com/docs/atlas.en-us.api_meta.meta/api_meta/meta_address.htm?q=Address+Compound+Field
    public string? Street { get; init; }

    public string? City { get; init; }

    public string? Country { get; init; }

    public string? PostalCode { get; init; }

    public string? State { get; init; }

    public string? Accuracy { get; init; }

    public string? CountryCode { get; init; }

    public string? Latitude { get; init; }

    public string? Longitude { get; init; }

    public string? StateCode { get; init; }
}

public static class AddressJsonExtensions
{
    /// <summary>
    /// Null gives false; otherwise only Street decides, so an address with just a city counts as
    /// blank. True lets callers skip a null check.
    /// </summary>
    public static bool IsNotBlank([NotNullWhen(true)] this AddressJson? This)
    {
        if (This is { } __this)
        {
            return __this.Street.IsNotBlank();
        }
        else
        {
            return false;
        }
    }
}
