/*
 * Describes a vault from server JSON, keyed by a string id read from the "GUID" key, along with
 * its Name and Authentication values.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Diagnostics;

namespace UniversalMigrator.Connectivity.MFiles
{
	[DebuggerDisplay(AST.DefaultDebuggerDisplay), Serializable]
	public record VaultJson : JsonRecord<string>
	{
		[JsonPropertyName("GUID")]
		public override string Id
		{
			get => base.Id;
			init => base.Id = value;
		}




		public string Name { get; init; }
		public string Authentication { get; init; }
	}
}
