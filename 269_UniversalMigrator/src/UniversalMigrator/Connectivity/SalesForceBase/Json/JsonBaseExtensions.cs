/*
 * Passes a record's Id, or null for a null record, to SalesForceId.GetKeyPart.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>Sales Force Json Extensions.</summary>
public static class JsonBaseExtensions
{
	public static string GetKeyPrefix(this JsonBase This)
	{
		string id = This?.Id;
		return SalesForceId.GetKeyPart(id);
	}
}
