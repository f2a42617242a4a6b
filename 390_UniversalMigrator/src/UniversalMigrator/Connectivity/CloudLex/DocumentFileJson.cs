/*
 * Two immutable records describe Document Files read from the document listing. The first is a
 * file with its name, matter, creator, memo, two timestamps and category. The second is the
 * category form embedded in a file, which lists folder references. Both restate the record members
 * by hand, so printing, hashing, equality and copying cover each added property after the base
 * record's part. Nested records are compared and hashed through their own equality, while Folders
 * follows ImmutableArray's comparison of the underlying array.
 */
namespace UniversalMigrator.Connectivity.CloudLex;

public record DocumentFileJson
	: JsonRecord<long>
{
	/// <summary>
	/// Maps the JSON key doc_id onto the base record's Id. The accessors forward to base.Id, so the
	/// base holds the only copy of the value.
	/// </summary>
	[JsonPropertyName("doc_id")]
	public override long Id
	{
		get => base.Id;
		init => base.Id = value;
	}

	/// <summary>
	/// Doc_Name,
	/// </summary>
	public string? Doc_Name
		{ get; init; }

	/// <summary>
	/// Matter,
	/// </summary>
	public MatterRefJson? Matter
		{ get; init; }

	/// <summary>
	/// Created_By,
	/// </summary>
	public UserRefJson? Created_By
		{ get; init; }

	/// <summary>
	/// Memo,
	/// </summary>
	public string? Memo
		{ get; init; }

	/// <summary>
	/// Document_Modified_Date,
	/// </summary>
	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Document_Modified_Date
		{ get; init; }

	/// <summary>
	/// Created_Date,
	/// </summary>
	[JsonConverter(typeof(DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Created_Date
		{ get; init; }

	/// <summary>
	/// Doc_Category,
	/// </summary>
	public DocumentFileJsonCategory? Doc_Category
		{ get; init; }

	/// <summary>
	/// Always ends with a space before the closing brace, since PrintMembers here returns true.
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(DocumentFileJson));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Matter, Created_By and Doc_Category go through Append(object), so each prints its own record
	/// text, or nothing when null. The two dates print empty when null, through Nullable ToString.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Doc_Name));
		builder.Append(" = ");
		builder.Append(Doc_Name);
		builder.Append(", ");

		builder.Append(nameof(Matter));
		builder.Append(" = ");
		builder.Append(Matter);
		builder.Append(", ");

		builder.Append(nameof(Created_By));
		builder.Append(" = ");
		builder.Append(Created_By);
		builder.Append(", ");

		builder.Append(nameof(Memo));
		builder.Append(" = ");
		builder.Append(Memo);
		builder.Append(", ");

		builder.Append(nameof(Document_Modified_Date));
		builder.Append(" = ");
		builder.Append(Document_Modified_Date.ToString());
		builder.Append(", ");

		builder.Append(nameof(Created_Date));
		builder.Append(" = ");
		builder.Append(Created_Date.ToString());
		builder.Append(", ");

		builder.Append(nameof(Doc_Category));
		builder.Append(" = ");
		builder.Append(Doc_Category);

		return true;
	}

	public override int GetHashCode()
	{
		// Combines the base hash with each property in declaration order using the multiplier
		// -1521134295. Keep the member list identical to Equals so that equal records hash alike.
		return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Doc_Name)) * -1521134295 + EqualityComparer<MatterRefJson?>.Default.GetHashCode(Matter)) * -1521134295 + EqualityComparer<UserRefJson?>.Default.GetHashCode(Created_By)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Memo)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Document_Modified_Date)) * -1521134295 + EqualityComparer<DateTimeOffset?>.Default.GetHashCode(Created_Date)) * -1521134295) + EqualityComparer<DocumentFileJsonCategory?>.Default.GetHashCode(Doc_Category);
	}

	public virtual bool Equals(DocumentFileJson? other)
	{
		// Properties on other are dereferenced only after reference identity fails and base.Equals
		// succeeds.
		return ((object)this == other || (base.Equals(other)
			&& EqualityComparer<string?>.Default.Equals(Doc_Name, other.Doc_Name)
			&& EqualityComparer<MatterRefJson?>.Default.Equals(Matter, other.Matter)
			&& EqualityComparer<UserRefJson?>.Default.Equals(Created_By, other.Created_By)
			&& EqualityComparer<string?>.Default.Equals(Memo, other.Memo)
			&& EqualityComparer<DateTimeOffset?>.Default.Equals(Document_Modified_Date, other.Document_Modified_Date)
			&& EqualityComparer<DateTimeOffset?>.Default.Equals(Created_Date, other.Created_Date)
			&& EqualityComparer<DocumentFileJsonCategory?>.Default.Equals(Doc_Category, other.Doc_Category)
			));
	}

	/// <summary>
	/// Backs with-expressions. The copy shares the Matter, Created_By and Doc_Category instances
	/// and the category's data with the original rather than duplicating them.
	/// </summary>
	protected DocumentFileJson(DocumentFileJson original)
		: base(original)
	{
		Doc_Name = original.Doc_Name;
		Matter = original.Matter;
		Created_By = original.Created_By;
		Memo = original.Memo;
		Document_Modified_Date = original.Document_Modified_Date;
		Created_Date = original.Created_Date;
		Doc_Category = original.Doc_Category;
	}

	public DocumentFileJson()
	{
	}
}

public record DocumentFileJsonCategory
	: DocumentCategoryRefJson
{
	/// <summary>
	/// Typed as plain folder references, not as the category listing's folder records, so the two
	/// category shapes cannot be compared as equal.
	/// </summary>
	public ImmutableArray<DocumentFolderRefJson>? Folders { get; init; }

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(DocumentFileJsonCategory));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Appends Folders after the base members; when Folders is null it prints as an empty value.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Folders));
		builder.Append(" = ");
		builder.Append(Folders.ToString());

		return true;
	}

	public override int GetHashCode()
	{
		// Two-step fold: the base hash times -1521134295, plus the Folders hash, which depends
		// only on which array is wrapped.
		return (base.GetHashCode() * -1521134295) + EqualityComparer<ImmutableArray<DocumentFolderRefJson>?>.Default.GetHashCode(Folders);
	}

	public virtual bool Equals(DocumentFileJsonCategory? other)
	{
		return ((object)this == other || (base.Equals(other)
			&& EqualityComparer<ImmutableArray<DocumentFolderRefJson>?>.Default.Equals(Folders, other.Folders)
			));
	}

	protected DocumentFileJsonCategory(DocumentFileJsonCategory original)
		: base(original)
	{
		Folders = original.Folders;
	}

	public DocumentFileJsonCategory()
	{
	}
}
