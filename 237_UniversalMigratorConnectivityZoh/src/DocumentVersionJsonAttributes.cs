/*
 * Holds init-only values for one document version, from lock flag and ids to notes and creation
 * time, and puts the version number and size into the debugger display.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Zoho
{
	public record DocumentVersionJsonAttributes : JsonAttributes
	{
		public bool Is_Locked { get; init; }
		/// <summary>
		/// Decimal keeps fractional version numbers such as 1.1 exact.
		/// </summary>
		public decimal Version_Number { get; init; }
		public long Version_Id { get; init; }
		public long File_Size { get; init; }
		public long File_Id { get; init; }
		public string Resource_Id { get; init; }
		public string Notes { get; init; }
		public string Created_By { get; init; }
		
		/// <summary>
		/// Read through the named converter, and left null when the JSON lacks the property.
		/// </summary>
		[JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeMillisecondsJsonConverter))]
		public DateTimeOffset? Created_Time_In_Milliseconds { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
		{
			// Version_Number goes into the Id section and File_Size into the Data section of the
			// builder the base returns.
			return base.GetDebuggerDisplayBuilder(Builder).Id.AddExpression(this.Version_Number, ProtectedStrings.Values.VersionNumberExpression()).Data.AddExpression(this.File_Size, ProtectedStrings.Values.FileSizeExpression());
		}
	}
}
