/*
 * Loads client address type options from a legacy lookup table as picklist options. Parser calls
 * ParserBase with the ID and Description columns and a null third argument. It then rebuilds the
 * result as this record type, copying Id, Code and Subject. No fields are added, so text, hash and
 * equality defer to ColumnPicklistOption.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Table;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal record ContactAddressTypePicklistOption : ColumnPicklistOption
{
	[SetsRequiredMembers]
	protected ContactAddressTypePicklistOption(ContactAddressTypePicklistOption original)
		: base(original)
	{

	}

	public ContactAddressTypePicklistOption()
	{
	}

	#region Parsing

	private static ContactAddressTypePicklistOption Parser(DataReaderParserContext Context)
	{
		// The result is copied into a new record of this type, so that List yields
		// ContactAddressTypePicklistOption instances rather than the base type.
		var standardRecord = ParserBase(Context, "ID", "Description", (string?) null);

		return new()
		{
			Id = standardRecord.Id,
			Code = standardRecord.Code,
			Subject = standardRecord.Subject
		};
	}

	public static IAsyncEnumerable<ContactAddressTypePicklistOption> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> List(ConnectionString, ConnectionType, "[ID], [Description] from [dbo].[tblClientAddressType] order by [ID]", Parser, Token);

	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(nameof(ContactAddressTypePicklistOption));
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

	public virtual bool Equals(ContactAddressTypePicklistOption? other)
	{
		return (object)this == other || base.Equals((ColumnPicklistOption?)other);
	}
	#endregion
}
