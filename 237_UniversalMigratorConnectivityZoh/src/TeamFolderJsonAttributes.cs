/*
 * Holds init-only team folder values (name, description, creator, parent id and two timestamps),
 * while the debugger display stays the base one.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Zoho
{
	public record TeamFolderJsonAttributes : JsonAttributes
	{
		public string Name { get; init; }
		public string Description { get; init; }
		public string Created_By_Zuid { get; init; }
		
		/// <summary>
		/// Both timestamps go through the named converter, and each stays null when absent from the
		/// JSON.
		/// </summary>
		[JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
		public DateTimeOffset? Created_Time_In_Milliseconds { get; init; }

		[JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
		public DateTimeOffset? Last_Accessed_Time_In_Milliseconds { get; init; }
		public string Parent_Id { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
		{
			return base .GetDebuggerDisplayBuilder ( Builder );
		}
	}
}
