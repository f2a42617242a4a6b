using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Extract.Galnonix.Agents;

/// <summary>
/// Stand-in values for a record's missing fields: a UUID made from the record's whole content and
/// the field it stands in for, so a record read again gets the same value, and two fields of one
/// record get different ones.
/// </summary>
internal static class JsonExtensions
{
	public static string CreateUUIDString_Id(this JsonBase Input) => CreateUUIDString(Input, "Id");

	public static string CreateUUIDString_ReferenceCode(this JsonBase Input) => CreateUUIDString(Input, "ReferenceCode");

	public static string CreateUUIDString_Description(this JsonBase Input) => CreateUUIDString(Input, "Description");

	public static string CreateUUIDString_PracticeArea(this JsonBase Input) => CreateUUIDString(Input, "PracticeArea");

	public static string CreateUUIDString_RateClass(this JsonBase Input) => CreateUUIDString(Input, "RateClass");

	private static string CreateUUIDString(JsonBase Input, string Field)
	{
		var Content = $"{Field}:{ConfiguredJsonSerializers.Default.SerializeObject(Input)}";

		return $"{new Guid(MD5.HashData(Encoding.UTF8.GetBytes(Content)))}";
	}
}
