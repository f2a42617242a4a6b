/*
 * Render nullable Clio JSON references as text for messages, giving the string "(NULL)" when the
 * reference itself is null.
 */
using CYNOVIA.Clio.Entities.Json;


namespace UniversalMigrator.Common.Clio;

public static class ClioExtensions
{
	public static string
	IdReferenceJsonSafe<TJson>(this IdReferenceJson<long, TJson>? This)
		where TJson : IdReferenceJson<long>
	{
		return This?.Id.ToStringSafe() ?? "(NULL)";
	}

	public static string
	ActivityDescriptionSafe(this ActivityDescriptionJson? This)
	{
		return This?.Name.ToStringSafe() ?? "(NULL)";
	}

	public static string
	ContactOrUserJsonSafe(this ContactOrUserJson? This)
	{
		return This?.Id.ToStringSafe() ?? "(NULL)";
	}
}
