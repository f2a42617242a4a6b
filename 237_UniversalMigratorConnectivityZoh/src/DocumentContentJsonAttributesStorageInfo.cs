/*
 * Immutable record of two byte totals plus file and folder counts, all stored as long.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Zoho
{
	public record DocumentContentJsonAttributesStorageInfo : JsonRecord
	{
		public long Size_In_Bytes { get; init; }
		public long Storage_Used_In_Bytes { get; init; }
		public long Files_Count { get; init; }
		public long Folders_Count { get; init; }

		/// <summary>
		/// Only Size_In_Bytes is added to the display, in the Data section of the builder that the
		/// base call returns.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder (DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder ( Builder ).Data.AddExpression ( this.Size_In_Bytes , ProtectedStrings.Values.SizeInBytesExpression () );
		}
	}
}
