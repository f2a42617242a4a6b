/*
 * Loads custom field type options from a legacy table as picklist options, together with one extra
 * option that the query adds. Parser reads the Id column and the Value column through ParserBase,
 * then copies Id, Code and Subject into a new record of this type. No fields are added, so text,
 * hash and equality defer to ColumnPicklistOption.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Table;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record CustomFieldTypePicklistOption : ColumnPicklistOption
{
	[SetsRequiredMembers]
	protected CustomFieldTypePicklistOption(CustomFieldTypePicklistOption original)
		: base(original)
	{

	}

	public CustomFieldTypePicklistOption()
	{
	}

	#region Parsing

	private static CustomFieldTypePicklistOption Parser(DataReaderParserContext Context)
	{
		// The text column here is Value, not Description as in the other picklists.
		var standardRecord = ParserBase(Context, "ID", "Value", (string?) null);

		return new()
		{
			Id = standardRecord.Id,
			Code = standardRecord.Code,
			Subject = standardRecord.Subject
		};
	}

	public static IAsyncEnumerable<CustomFieldTypePicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> List(ConnectionString, ConnectionType, "[Id], [Value] from [dbo].[tblCustomFieldTypes] union select -1, 'None' order by [Id]", Parser, Token);

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(nameof(CustomFieldTypePicklistOption));
		builder.Append(" { ");
		if (this.PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);

	public override int GetHashCode()
		=> base.GetHashCode();

	public virtual bool Equals(CustomFieldTypePicklistOption? other)
	{
		return (object)this == other || base.Equals((ColumnPicklistOption?)other);
	}
	#endregion
}
