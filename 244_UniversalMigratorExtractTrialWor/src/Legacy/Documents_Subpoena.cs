/*
 * Maps each row of Docs_Subpoena into a Documents_Subpoena record, which adds a To id, Location,
 * Party and a second link, Link_Other, to the Documents__Base fields. ListAsync gives Parser and
 * the table name to LegacyParser.ListAsync. Links builds on the base dictionary, so callers get
 * both links in one map. Unlike the other document parsers here, this one reads Created_At from
 * the row; the Intake and Contacts parents are still left null.
 */
using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Subpoenas
/// </summary>
internal record Documents_Subpoena : Documents__Base
{
	public required long? To { get; init; }

	public required string? Location { get; init; }

	public required string? Party { get; init; }

	public required string? Link_Other { get; init; }

	public override Dictionary<string, string> Links()
	{
		// Starts from the base dictionary, which already holds Link_Primary under
		// Ids_Link_Primary[0] with case-insensitive keys. If Ids_Link_Other[0] matched that key
		// ignoring case, the indexer assignment inside SetLink would replace the primary entry.
		Dictionary<string, string> Dictionary = base.Links();
		SetLink(Dictionary, this.Link_Other, Ids_Link_Other[0]);
		return Dictionary;
	}

	/// <summary>
	/// Id is read through Ids_Id[1] here while Docs_Research uses Ids_Id[0], so each table picks
	/// its own entry from the shared Ids_ arrays.
	/// </summary>
	private static Documents_Subpoena Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Ids_Id[1]),
		Parent_MatterId_CaseTable = Context.TryParseLong(Ids_Parent_MatterId_CaseTable[1])
			.ZeroIsNull(),
		Parent_MatterId_Intake = default,
		Parent_ContactId_Contacts = default,
		Description = Context.TryParseString(Ids_Description[1]),
		Link_Primary = Context.TryParseString(Ids_Link_Primary[1]),
		Link_Other = Context.TryParseString(Ids_Link_Other[1]),
		To = Context.TryParseLong(Ids_To[0]).ZeroIsNull(),
		Location = Context.TryParseString(Ids_Location[0]),
		Party = Context.TryParseString(Ids_Party[0]),
		Created_At = Context.TryParseDateTime(Ids_Created_At[1])
			.OldIsNull(),
		Created_By_Name = Context.TryParseString(Ids_Created_By_Name[1]),
		Updated_At = Context.TryParseDateTime(Ids_Updated_At[1])
			.OldIsNull(),
		Updated_By_Name = Context.TryParseString(Ids_Updated_By_Name[1]),
	};

	public static IAsyncEnumerable<Documents_Subpoena> ListAsync(
		string ConnectionString,
		UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string SOURCE_TABLE_NAME = "Docs_Subpoena";
		return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<Documents_Subpoena, DataReaderParserContext>)Parser, SOURCE_TABLE_NAME, Token);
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
		builder.Append("Documents_Subpoena { ");

		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("To = ");
		// To is a long?, so calling ToString on it with no value appends an empty string instead
		// of failing.
		builder.Append(this.To.ToString());
		builder.Append(", Location = ");
		builder.Append(this.Location);
		builder.Append(", Party = ");
		builder.Append(this.Party);
		builder.Append(", Link_Other = ");
		builder.Append(this.Link_Other);
		return true;
	}

	public override int GetHashCode()
	{
		unchecked
		{
			int Hash = base.GetHashCode();
			// Each field is folded in the same way, so the order of these lines decides the final
			// hash. Reordering them changes every hash value without changing equality.
			Hash = (Hash * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(To);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Location);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Party);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Link_Other);
			return Hash;
		}
	}

	/// <summary>
	/// The four subpoena fields are compared only after base.Equals has checked the shared document
	/// fields, and evaluation stops at the first mismatch.
	/// </summary>
	public virtual bool Equals(Documents_Subpoena? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<long?>.Default.Equals(To, other!.To) &&
		EqualityComparer<string?>.Default.Equals(Location, other.Location) &&
		EqualityComparer<string?>.Default.Equals(Party, other.Party) &&
		EqualityComparer<string?>.Default.Equals(Link_Other, other.Link_Other);
}
