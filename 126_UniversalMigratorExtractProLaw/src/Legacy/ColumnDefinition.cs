/*
 * Loads column definition rows through LegacyParser.ListAsync, which runs the query text and hands
 * each row to Parser as a DataReaderParserContext. Parser reads seven Y/N flags, a column type
 * name and a numeric control type. When the stored control type is Unknown, it derives a fallback.
 * The record keeps both the raw and the derived control type, so callers can see either.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal partial record ColumnDefinition : LegacyRecord<string>
{
	/// <summary>
	/// Raw control type as parsed, which may be Unknown; ControlType_Computed holds the substitute
	/// Parser picks in that case and is never Unknown.
	/// </summary>
	public required ControlType ControlType_Actual { get; init; }
	public required ControlType ControlType_Computed { get; init; }
	public required string TableDefinitionId { get; init; }
	public required string? CustomTabId { get; init; }
	public required string DbColumnName { get; init; }
	public required ColumnType ColumnType { get; init; }
	public required string? CustomReportType { get; init; }
	public required bool IsCustom { get; init; }
	public required bool IsCalculated { get; init; }
	public required bool IsRequired { get; init; }
	public required bool IsRtf { get; init; }
	public required bool IsContactLink { get; init; }
	public required bool IsCheckbox { get; init; }
	public required bool IsPicklist { get; init; }
	public required string? Subject { get; init; }
	public required string? Picklist_Custom_Type { get; init; }
	public required string? CustomReportQuery { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger view adds the derived control type and Subject to whatever the base display
		// shows.
		return base.GetDebuggerDisplayBuilder(Builder).Type.Add(ControlType_Computed).Data.Add(Subject);
	}

	private static ColumnDefinition Parser(DataReaderParserContext Context)
	{
		bool custom = Context.TryParseBoolYN(AWY);
		bool calculated = Context.TryParseBoolYN(AWZ);
		bool required = Context.TryParseBoolYN(AXA);
		bool checkbox = Context.TryParseBoolYN(AXB);
		bool contact = Context.TryParseBoolYN(AXC);
		bool picklist = Context.TryParseBoolYN(AXD);
		bool rtf = Context.TryParseBoolYN(AXE);
		// ColumnTypes.Parse turns null or unlisted names into Unknown, which then reaches the last
		// fallback arm below.
		ColumnType columnType = ColumnTypes.Parse(Context.TryParseString(AXF));
		ControlType controlType = ControlTypes.Parse(Context.TryParseLong(AXG));
		// Only an Unknown control type is replaced, and the arms are tried in order, so the
		// checkbox, contact and picklist flags win over the column type. For example, Unknown with
		// both checkbox and picklist set to Y gives Checkbox. Unknown with Text and rtf Y gives
		// TextArea, while Text without rtf gives TextLine_Small. Any known control type passes
		// through unchanged.
		ControlType controlTypeComputed = controlType switch
		{
			ControlType.Unknown when checkbox => ControlType.Checkbox,
			ControlType.Unknown when contact => ControlType.Picklist_Contact,
			ControlType.Unknown when picklist => ControlType.Picklist_Custom,
			ControlType.Unknown when columnType is ColumnType.VarChar => ControlType.TextLine_Small,
			ControlType.Unknown when columnType is ColumnType.Text && rtf => ControlType.TextArea,
			ControlType.Unknown when columnType is ColumnType.Text => ControlType.TextLine_Small,
			ControlType.Unknown when columnType is ColumnType.DateTime => ControlType.DateTime,
			ControlType.Unknown when columnType is ColumnType.Date => ControlType.Date,
			ControlType.Unknown when columnType is ColumnType.Money => ControlType.Money,
			ControlType.Unknown when columnType is ColumnType.Integer => ControlType.Number,
			ControlType.Unknown => ControlType.TextLine_Small,
			_ => controlType,
		};

		return new ColumnDefinition
		{
			Id = Context.TryParseString(AXH)!,
			TableDefinitionId = Context.TryParseString(AXI)!,
			CustomTabId = Context.TryParseString(AXJ),
			DbColumnName = Context.TryParseString(AXK)!,
			ControlType_Actual = controlType,
			ControlType_Computed = controlTypeComputed,
			ColumnType = columnType,
			IsCalculated = calculated,
			IsCheckbox = checkbox,
			IsContactLink = contact,
			IsCustom = custom,
			IsPicklist = picklist,
			IsRequired = required,
			IsRtf = rtf,
			Subject = Context.TryParseString(AXL),
			Picklist_Custom_Type = Context.TryParseString(AXM),
			CustomReportQuery = Context.TryParseString(AXN),
			CustomReportType = Context.TryParseString(AXO),
		};
	}

	public static IAsyncEnumerable<ColumnDefinition> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		string sql = AXP;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}
