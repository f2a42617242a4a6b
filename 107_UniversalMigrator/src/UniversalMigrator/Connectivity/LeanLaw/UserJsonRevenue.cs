/*
 * Wraps a user's revenue type as a nullable string, nested under UserJson.Revenue.
 */
using System;
using System.Text.Json;

#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record UserJsonRevenue : JsonRecord
{
	public string? Type { get; init; }
}
