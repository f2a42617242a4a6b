/*
 * A numeric enumeration entry for a date format, holding its type, format text, example and data
 * type.
 */
using System;

namespace UniversalMigrator.Connectivity.CosmoLex;

public record DateFormatEnumerationJson : LongEnumerationJson
{
	public required string Type { get; init; } = string.Empty;
	public required string Format { get; init; } = string.Empty;
	public required string Example { get; init; } = string.Empty;
	public required string DataType { get; init; } = string.Empty;

    /// <summary>
    /// Adds DataType to the type section of the base debugger text.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(DataType);
    }
}
