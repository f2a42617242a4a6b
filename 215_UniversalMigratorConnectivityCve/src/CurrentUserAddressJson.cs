/*
 * Carries a current user's address as init-only strings: country, region and city, plus country
 * and region codes.
 */
global using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

public record CurrentUserAddressJson : JsonRecord
{
    public string Country { get; init; }

    public string CountryCode { get; init; }

    public string City { get; init; }

    public string Region { get; init; }

    public string RegionCode { get; init; }
};
