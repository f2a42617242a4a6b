using System.Diagnostics.CodeAnalysis;
using System.Text;
using JetBrains.Annotations;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Data.IDataReaderParserContextExtensionsSafe;
using static System.StringExtensions_NullAndEmpty;
using static UniversalMigrator.Storage.Legacy.Columns.MatterCustomPreset;
using Column = UniversalMigrator.Storage.Legacy.Columns.MatterCustomPreset;

namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// A preset option for a custom field. It is keyed by (CustomField, OptionKey), so one field may
/// hold many options, but a repeated option key for the same field gives records with equal Ids.
/// </summary>
internal record MatterCustomPreset : LegacyRecord<(string, string)>
{
	#region Attributes
	/// <summary>
	/// The id of the custom field which the preset value is defined for.
	/// </summary>
	public required string CustomField
	{
		[UsedImplicitly]
		get; init;
	}

	/// <summary>
	/// The value applied when the option is selected (e.g. 'Two Weeks', '30').
	/// </summary>
	public required string OptionKey
	{
		[UsedImplicitly]
		get; init;
	}

	/// <summary>
	/// The preset name, as identified in the custom field configurations (e.g. two weeks).
	/// </summary>
	public required string Subject
	{
		[UsedImplicitly]
		get; init;
	}

	/// <summary>
	/// Whether the preset is currently active.
	/// </summary>
	public required bool IsActive
	{
		[UsedImplicitly]
		get; init;
	}
	#endregion

	#region IDebuggerDisplay Implementation
	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add([CustomField, OptionKey]);
	#endregion

	#region LegacyRecord Implementation
	#region Parser
	/// <summary>
	/// Builds one record from the current reader row. CustomField and OptionKey are read first
	/// because each fills both the Id tuple and its own property.
	/// </summary>
	private static MatterCustomPreset Parser(DataReaderParserContext Context)
	{
		// Passes false for the third argument, as the other key columns do, while Subject and
		// IsActive pass true.
		var customField = TryParseString(Context, CustomFieldKey, false);
		var optionKey = TryParseString(Context, OptionValueKey, false);
		return new()
		{
			Id = (customField, optionKey), CustomField = customField, OptionKey = optionKey, Subject = TryParseString(Context, Column.Subject, true), IsActive = TryParseString(Context, Column.IsActive, true).IsNullOrEmpty(),
		};
	}

	/// <summary>
	/// Gets <see cref="MatterCustomPreset"/> items from a "tblSystemFormPresetCheckbox" table.
	/// </summary>
	/// <param name="ConnectionString">Connection string for the database to construct/read from.</param>
	/// <param name="ConnectionType">Connection type for the database to construct/read from.</param>
	/// <param name="Schema">Schema within the database to construct/read from.</param>
	/// <param name="Token">Cancellation token from which the creation is aware of.</param>
	/// <returns>An async enumerable of <see cref="MatterCustomPreset"/> items.</returns>
	public static IAsyncEnumerable<MatterCustomPreset> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		string Schema,
		CancellationToken Token = default)
	{
		// The table name is TableName, then Schema, then RecordType, with no separator.
		var tableName = TableName + Schema + RecordType;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, tableName, Token);
	}
	#endregion Parser

	#region IEquatable
	/// <inheritdoc />
	public override string ToString()
	{
		// Writes "MatterCustomPreset { ... }" in the same layout as a compiler-made record.
		StringBuilder builder = new();
		builder.Append("MatterCustomPreset");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is added only after base members, so the text never starts with ", ".
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append("CustomField = ");
		builder.Append(CustomField);
		builder.Append(", OptionKey = ");
		builder.Append(OptionKey);
		builder.Append(", Subject = ");
		builder.Append(Subject);
		builder.Append(", IsActive = ");
		// Prints "True" or "False", from bool.ToString.
		builder.Append(IsActive.ToString());
		return true;
	}

	/// <inheritdoc />
	public override int GetHashCode() => (((base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(CustomField)) * -1521134295 +
		EqualityComparer<string>.Default.GetHashCode(OptionKey)) * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Subject)) * -1521134295 +
		EqualityComparer<bool>.Default.GetHashCode(IsActive);

	/// <inheritdoc />
	public virtual bool Equals(MatterCustomPreset? other) => ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<string>.Default.Equals(CustomField, other.CustomField) &&
			EqualityComparer<string>.Default.Equals(OptionKey, other.OptionKey) && EqualityComparer<string>.Default.Equals(Subject, other.Subject) &&
			EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive));

	/// <summary>
	/// Sets all four required members in one tuple assignment so with-expressions can clone the
	/// record. A new property must be added to both sides of the tuple.
	/// </summary>
	[SetsRequiredMembers]
	protected MatterCustomPreset(MatterCustomPreset original) : base(original) =>
		(CustomField, OptionKey, Subject, IsActive) = (original.CustomField, original.OptionKey, original.Subject, original.IsActive);

	/// <inheritdoc />
	[SuppressMessage("Style", "IDE0290: Use primary constructor", Justification = "May cause issues with constructor generation.")]
	public MatterCustomPreset() { }
	#endregion IEquatable
	#endregion LegacyRecord Implementation
}
