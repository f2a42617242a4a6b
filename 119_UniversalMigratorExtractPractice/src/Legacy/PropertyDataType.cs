#pragma warning disable CA1027 // Mark enums with FlagsAttribute

using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

#pragma warning restore

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	// The enum PropertyDataType is built from DataModel.cs, which gives the same members their
	// explicit values.

	static class PropertyDataTypes
	{
		/// <summary>
		/// Stored codes are offset by one from the enum: code 0 gives Text (enum 1), and null or
		/// anything above 6 gives Unknown.
		/// </summary>
		public static PropertyDataType Parse( long? Input ) => Input switch
		{
			0 => PropertyDataType.Text,
			1 => PropertyDataType.Long,
			2 => PropertyDataType.Decimal,
			3 => PropertyDataType.Date,
			4 => PropertyDataType.Time,
			5 => PropertyDataType.DateTime,
			6 => PropertyDataType.Boolean,

			_ => PropertyDataType.Unknown,
		};

	}
}
