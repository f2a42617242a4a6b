/*
 * Lists the CustomPreset rows whose Category is 'OFFICE' as Office records built on
 * CustomPresetBase, with one extra creation timestamp. ListAsync passes the query and Parser to
 * LegacyParser.ListAsync. Parser maps OfficeId, OfficeCode and Description onto the base members
 * and Created_Date onto Created_At.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record Office : CustomPresetBase
{
	protected override Type EqualityContract => typeof(Office);

	public required DateTime? Created_At { get; init; }

	private static Office Parser(DataReaderParserContext readRecord)
	{
		var record = new Office
		{
			Id = readRecord.TryParseLong("OfficeId"),
			ReferenceCode = readRecord.ReferenceCode("OfficeCode"),
			Description = readRecord.Description("Description"),
			Created_At = readRecord.TryParseDateTime("Created_Date").OldIsNull()
		};
		return record;
	}

	public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query has no Active filter and no ORDER BY, so rows come back in whatever order the
		// server returns. NOLOCK reads the table without taking shared locks.
		var result = LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, "\r\nSELECT\r\n    OfficeId,\r\n    OfficeCode,\r\n    Description,\r\n    Created_Date\r\nFROM\r\n    CustomPreset\r\nWITH(NOLOCK)\r\nWHERE\r\n    Category = 'OFFICE'", Token);
		return result;
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("Office");
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Created_At is the only member added here, so printing, hashing, equality and copying each
	/// add just that one value after the base members.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}
		builder.Append("Created_At");
		builder.Append(" = ");
		builder.Append(Created_At.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		var hash = base.GetHashCode();
		hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At);
		return hash;
	}

	public virtual bool Equals(Office? other)
	{
		return ReferenceEquals(this, other) || (base.Equals(other) && EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At));
	}

	[SetsRequiredMembers]
	protected Office(Office original) : base(original)
	{
		this.Created_At = original.Created_At;
	}

	public Office()
	{
	}
}
