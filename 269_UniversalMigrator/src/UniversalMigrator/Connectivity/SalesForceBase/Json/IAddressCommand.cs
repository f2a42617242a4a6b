/*
 * Describes an address as optional street, city, state, postal code and country text plus optional
 * latitude and longitude, all set only at initialization.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

public interface IAddressCommand
{
    string? Street { get; init; }
    string? City { get; init; }
    string? State { get; init; }
    string? PostalCode { get; init; }
    string? Country { get; init; }
    double? Latitude { get; init; }
    double? Longitude { get; init; }
}
