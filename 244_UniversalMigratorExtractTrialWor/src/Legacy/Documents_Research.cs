/*
 * Maps each row of the Docs_Research table into a Documents_Research record, which adds a Type
 * column to the document fields shared through Documents__Base. ListAsync hands the private Parser
 * and the table name to LegacyParser.ListAsync, which calls Parser with a DataReaderParserContext.
 * ToString, PrintMembers, GetHashCode and Equals each start from the base version and then add
 * Type.
 */
using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Research
/// </summary>
internal record Documents_Research : Documents__Base
{
	public required string? Type { get; init; }

	/// <summary>
	/// Every required member must appear in this initializer, so fields this table does not fill
	/// are written out as default, which is null. Created_By_Name is set to the
	/// Ids_Created_By_Name[0] element itself rather than a value read through Context, so every
	/// record from this table carries that same value.
	/// </summary>
	private static Documents_Research Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Ids_Id[0]),
		Parent_MatterId_CaseTable = Context.TryParseLong(Ids_Parent_MatterId_CaseTable[1])
			.ZeroIsNull(),
		Parent_MatterId_Intake = default,
		Parent_ContactId_Contacts = default,
		Description = Context.TryParseString(Ids_Description[1]),
		Link_Primary = Context.TryParseString(Ids_Link_Primary[1]),
		Type = Context.TryParseString(Ids_Type[0]),
		Created_At = default,
		Created_By_Name = Ids_Created_By_Name[0],
		Updated_At = Context.TryParseDateTime(Ids_Updated_At[1])
			.OldIsNull(),
		Updated_By_Name = Context.TryParseString(Ids_Updated_By_Name[1]),
	};

	public static IAsyncEnumerable<Documents_Research> ListAsync(
		string ConnectionString,
		UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string SOURCE_TABLE_NAME = "Docs_Research";
		// The cast turns the method group Parser into the factory delegate type that the generic
		// call needs, and Token is passed through unchanged.
		return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<Documents_Research, DataReaderParserContext>)Parser, SOURCE_TABLE_NAME, Token);
	}

	/// <summary>
	/// Returns a <see cref="string" /> that represents this instance.
	/// </summary>
	/// <returns>
	/// A <see cref="string" /> that represents this instance.
	/// </returns>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("Documents_Research { ");

		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Type = ");
		builder.Append(this.Type);
		return true;
	}

	public override int GetHashCode()
	{
		unchecked
		{
			int Hash = base.GetHashCode();
			// unchecked keeps the multiply wrapping on overflow even in a checked build. With a
			// base hash of 1 and a null Type (hash 0), the result is 1 * -1521134295 + 0 =
			// -1521134295.
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Type);
			return Hash;
		}
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so this reads as "same reference, or base equality and
	/// equal Type". other! is only reached after base.Equals has returned true.
	/// </summary>
	public virtual bool Equals(Documents_Research? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<string?>.Default.Equals(Type, other!.Type);
}
