/*
 * Maps each row of Docs_Trial_Material into a Documents_TrialMaterial record that adds no fields
 * of its own to Documents__Base. Parser fills the shared fields, and ListAsync pairs it with the
 * table name for LegacyParser.ListAsync. ToString only swaps in this type's name and relies on the
 * inherited PrintMembers.
 */
using System.Collections.Generic;
using System.Text;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Trial material
/// </summary>
internal record Documents_TrialMaterial : Documents__Base
{
	/// <summary>
	/// Id is read through Ids_Id[3]. Created_At is left null, and Created_By_Name is the
	/// Ids_Created_By_Name[0] element itself rather than a value from the row.
	/// </summary>
	private static Documents_TrialMaterial Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong(Ids_Id[3]),
		Parent_MatterId_CaseTable = Context.TryParseLong(Ids_Parent_MatterId_CaseTable[1])
			.ZeroIsNull(),
		Parent_MatterId_Intake = default,
		Parent_ContactId_Contacts = default,
		Description = Context.TryParseString(Ids_Description[1]),
		Link_Primary = Context.TryParseString(Ids_Link_Primary[1]),
		Created_At = default,
		Created_By_Name = Ids_Created_By_Name[0],
		Updated_At = Context.TryParseDateTime(Ids_Updated_At[1])
			.OldIsNull(),
		Updated_By_Name = Context.TryParseString(Ids_Updated_By_Name[1]),
	};

	public static IAsyncEnumerable<Documents_TrialMaterial> ListAsync(
		string ConnectionString,
		UniversalMigrator.Storage.DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		const string SOURCE_TABLE_NAME = "Docs_Trial_Material";
		return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<Documents_TrialMaterial, DataReaderParserContext>)Parser, SOURCE_TABLE_NAME, Token);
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
		builder.Append("Documents_TrialMaterial { ");

		// This type has no PrintMembers override, so the call reaches the Documents__Base version.
		// That version always returns true, so the output ends with " }".
		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	public override int GetHashCode()
	{
		unchecked
		{
			// With no extra fields, the hash is exactly the base hash.
			int Hash = base.GetHashCode();
			return Hash;
		}
	}

	public virtual bool Equals(Documents_TrialMaterial? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other);
}
