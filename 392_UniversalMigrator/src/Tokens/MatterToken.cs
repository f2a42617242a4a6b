/*
 * A client and matter pair, both empty strings by default. The debugger shows the client before
 * the matter. Static defaults give the format template and lengths of four characters for each
 * part.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using Framework.Storage;

namespace UniversalMigrator.Tokens
{
	public record MatterToken
		: DisplayRecord
	{
        public string Client		{ get; set; } = "";
		public string Matter		{ get; set; } = "";
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Prefix.Add(Client)
				.Postfix.Add(Matter);
		}
		public static string DefaultFormat { get; } = "{Client}-{Matter}";

		public static int DefaultClientLength { get; } = 4;
		public static int DefaultMatterLength { get; } = 4;
	}
}
