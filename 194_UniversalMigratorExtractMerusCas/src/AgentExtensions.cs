/*
 * Serializes any value to JSON text with the MerusCase API client's shared serializer instance.
 */
using System.Text.Json;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Extract.MerusCase.Agents;



internal static class AgentExtensions
{
	public static string Serialize<T>(this T Content)
	{
		return StaticJsonSerializer<ApiClientJsonSerializer>.Instance.Serialize(Content);
	}
}
