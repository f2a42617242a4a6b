/*
 * Script action settings: a type name plus raw JSON kept unparsed as a JsonElement. The debugger
 * display shows only Type.
 */
using System.Text.Json;

namespace UniversalMigrator.Projects
{
    public record RunScriptActionJson
		: 
		DisplayRecord
	{
		public string?			Type	{ get; init; }
		public JsonElement?		Json	{ get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Type);
		}
	}
}
