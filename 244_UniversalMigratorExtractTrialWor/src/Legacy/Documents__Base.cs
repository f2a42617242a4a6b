/*
 * Holds the fields that every document table shares: matter and contact parents, description,
 * primary link, and the created and updated stamps and names. Links builds a case-insensitive map
 * of link values keyed by Ids_ entries, and derived types override it to add their own links after
 * calling it. ToString, PrintMembers, GetHashCode and Equals follow the record pattern: each
 * derived type calls these base versions first and then appends or folds in its own fields.
 */
using System.Collections.Generic;
using System.Text;

namespace UniversalMigrator.Extract.TrialWorks.Legacy;

/// <summary>
/// Abstract, so only the derived document records are ever created. Its required members force
/// every derived Parser to set each shared field, even if only to default.
/// </summary>
internal abstract record Documents__Base : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
	public required long? Parent_MatterId_CaseTable { get; init; }

	public required long? Parent_MatterId_Intake { get; init; }

	public required long? Parent_ContactId_Contacts { get; init; }

	public required string? Description { get; init; }

	public required string? Link_Primary { get; init; }

	public required DateTime? Created_At { get; init; }

	public required DateTime? Updated_At { get; init; }

	public required string? Created_By_Name { get; init; }

	public required string? Updated_By_Name { get; init; }

	public virtual Dictionary<string, string> Links()
	{
		// InvariantCultureIgnoreCase means keys that differ only in case share one entry.
		Dictionary<string, string> Dictionary = new(StringComparer.InvariantCultureIgnoreCase);
		SetLink(Dictionary, this.Link_Primary, Ids_Link_Primary[0]);
		return Dictionary;
	}

	/// <summary>
	/// Key is filled by CallerArgumentExpression only when a caller leaves it out; the key then
	/// becomes the source text of the Value argument, but every call shown passes an explicit key.
	/// The indexer overwrites an existing key rather than throwing, and a null Value is stored as
	/// null despite the non-nullable value type.
	/// </summary>
	protected static void SetLink(IDictionary<string, string> Target, string? Value, [System.Runtime.CompilerServices.CallerArgumentExpression("Value")] string? Key = null) => Target[Key.Coalesce()] = Value!;

	/// <summary>
	/// Adds Description to the Data of the builder returned by the base, so debugger views show it
	/// alongside whatever the base writes.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
		.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(this.Description);

	/// <summary>
	/// Returns a <see cref="string" /> that represents this instance.
	/// </summary>
	/// <returns>
	/// A <see cref="string" /> that represents this instance.
	/// </returns>
	public override string ToString()
	{
		StringBuilder builder = new();
		builder.Append("Documents__Base { ");

		if (this.PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base PrintMembers may write nothing, and a ", " separator goes before this type's
		// fields only when it reports that members were written.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append("Parent_MatterId_CaseTable = ");
		builder.Append(this.Parent_MatterId_CaseTable.ToString());
		builder.Append(", Parent_MatterId_Intake = ");
		builder.Append(this.Parent_MatterId_Intake.ToString());
		builder.Append(", Parent_ContactId_Contacts = ");
		builder.Append(this.Parent_ContactId_Contacts.ToString());
		builder.Append(", Description = ");
		builder.Append(this.Description);
		builder.Append(", Link_Primary = ");
		builder.Append(this.Link_Primary);
		builder.Append(", Created_At = ");
		builder.Append(this.Created_At.ToString());
		builder.Append(", Updated_At = ");
		builder.Append(this.Updated_At.ToString());
		builder.Append(", Created_By_Name = ");
		builder.Append(this.Created_By_Name);
		builder.Append(", Updated_By_Name = ");
		builder.Append(this.Updated_By_Name);
		// Returning true tells callers that members were written, so they add their own separator
		// or the space before "}".
		return true;
	}

	public override int GetHashCode()
	{
		unchecked
		{
			int Hash = base.GetHashCode();
			// The fold order matches the property order above, and Equals compares the same nine
			// fields, so equal records keep equal hashes.
			Hash = (Hash * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(Parent_MatterId_CaseTable);
			Hash = (Hash * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(Parent_MatterId_Intake);
			Hash = (Hash * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(Parent_ContactId_Contacts);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Description);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Link_Primary);
			Hash = (Hash * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At);
			Hash = (Hash * -1521134295) + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Created_By_Name);
			Hash = (Hash * -1521134295) + EqualityComparer<string?>.Default.GetHashCode(Updated_By_Name);
			return Hash;
		}
	}

	public virtual bool Equals(Documents__Base? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<long?>.Default.Equals(Parent_MatterId_CaseTable, other!.Parent_MatterId_CaseTable) &&
		EqualityComparer<long?>.Default.Equals(Parent_MatterId_Intake, other.Parent_MatterId_Intake) &&
		EqualityComparer<long?>.Default.Equals(Parent_ContactId_Contacts, other.Parent_ContactId_Contacts) &&
		EqualityComparer<string?>.Default.Equals(Description, other.Description) &&
		EqualityComparer<string?>.Default.Equals(Link_Primary, other.Link_Primary) &&
		EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At) &&
		EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At) &&
		EqualityComparer<string?>.Default.Equals(Created_By_Name, other.Created_By_Name) &&
		EqualityComparer<string?>.Default.Equals(Updated_By_Name, other.Updated_By_Name);
}
