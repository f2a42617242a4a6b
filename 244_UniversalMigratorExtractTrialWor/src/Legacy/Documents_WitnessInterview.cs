/*
 * Maps each row of Docs_WitnessInterview into a Documents_WitnessInterview record that adds one
 * secondary link, Link_Other, to the Documents__Base fields. ListAsync passes Parser and the table
 * name to LegacyParser.ListAsync. Links, PrintMembers, GetHashCode and Equals each call the base
 * version first and then add Link_Other, so the base data comes first in every result.
 */
using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Witness Interviews
/// </summary>
internal record Documents_WitnessInterview : Documents__Base
{
	public required string? Link_Other { get; init; }

	public override Dictionary<string, string> Links()
	{
		// Adds Link_Other to the base map under Ids_Link_Other[0]. A null Link_Other is still
		// stored, as a null value, so the key is present either way.
		Dictionary<string, string> Dictionary = base.Links();
		SetLink(Dictionary, this.Link_Other, Ids_Link_Other[0]);
		return Dictionary;
	}

	/// <summary>
	/// Uses the same Ids_ entries as Docs_Subpoena for Id and both links, but Created_At stays null
	/// here.
	/// </summary>
	private static Documents_WitnessInterview Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Ids_Id[1]),
		Parent_MatterId_CaseTable = Context.TryParseLong(Ids_Parent_MatterId_CaseTable[1])
			.ZeroIsNull(),
		Parent_MatterId_Intake = default,
		Parent_ContactId_Contacts = default,
		Description = Context.TryParseString(Ids_Description[1]),
		Link_Primary = Context.TryParseString(Ids_Link_Primary[1]),
		Link_Other = Context.TryParseString(Ids_Link_Other[1]),
		Created_At = default,
		Created_By_Name = Ids_Created_By_Name[0],
		Updated_At = Context.TryParseDateTime(Ids_Updated_At[1])
			.OldIsNull(),
		Updated_By_Name = Context.TryParseString(Ids_Updated_By_Name[1]),
	};

	public static IAsyncEnumerable<Documents_WitnessInterview> ListAsync(
		string ConnectionString,
		UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string SOURCE_TABLE_NAME = "Docs_WitnessInterview";
		return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<Documents_WitnessInterview, DataReaderParserContext>)Parser, SOURCE_TABLE_NAME, Token);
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
		builder.Append("Documents_WitnessInterview { ");

		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base call returns true after writing its members, so ", " always separates them from
		// Link_Other.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Link_Other = ");
		builder.Append(this.Link_Other);
		return true;
	}

	public override int GetHashCode()
	{
		unchecked
		{
			int Hash = base.GetHashCode();
			// For example, a base hash of 0 and a null Link_Other give 0 * -1521134295 + 0 = 0.
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Link_Other);
			return Hash;
		}
	}

	public virtual bool Equals(Documents_WitnessInterview? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<string?>.Default.Equals(Link_Other, other!.Link_Other);
}
