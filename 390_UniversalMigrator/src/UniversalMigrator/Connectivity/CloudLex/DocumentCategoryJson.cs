/*
 * Two immutable records describe Document Categories from the category listing. A category carries
 * its name, matter and folders. A folder carries its category, parent, matter and child folders,
 * so folders can nest. Both records restate the record members by hand, so printing, hashing,
 * equality and copying cover each added property after the base record's part. Folders compares by
 * ImmutableArray rules, which match only when both wrap the same underlying array, so
 * equal-looking trees from separate reads compare unequal.
 */
namespace UniversalMigrator.Connectivity.CloudLex;

public record DocumentCategoryJson
	: DocumentCategoryRefJson
{
	/// <summary>
	/// Doc_Category_Name,
	/// </summary>
	public string? Doc_Category_Name
		{ get; init; }

	/// <summary>
	/// Matter_Id,
	/// </summary>
	public long? Matter_Id
		{ get; init; }

	public ImmutableArray<DocumentCategoryJsonFolder>? Folders { get; init; }

	/// <summary>
	/// Adds the category name to the debugger display after whatever the base builder already
	/// holds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Doc_Category_Name);

	/// <summary>
	/// Renders as DocumentCategoryJson { ... }, always with a space before the closing brace,
	/// because PrintMembers here always returns true.
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(DocumentCategoryJson));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes the base members first, then a comma only if the base wrote any. A null name appends
	/// nothing, and a null Matter_Id or Folders prints empty through Nullable ToString, giving for
	/// example Doc_Category_Name = Intake, Matter_Id = , Folders = .
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Doc_Category_Name));
		builder.Append(" = ");
		builder.Append(Doc_Category_Name);
		builder.Append(", ");

		builder.Append(nameof(Matter_Id));
		builder.Append(" = ");
		builder.Append(Matter_Id.ToString());
		builder.Append(", ");

		builder.Append(nameof(Folders));
		builder.Append(" = ");
		builder.Append(Folders.ToString());

		return true;
	}

	public override int GetHashCode()
	{
		// Folds the base hash and then each property in declaration order with the multiplier
		// -1521134295. Keep this member list matching Equals so that equal records hash alike.
		return (((base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Doc_Category_Name)) * -1521134295) + EqualityComparer<long?>.Default.GetHashCode(Matter_Id)) * -1521134295 + EqualityComparer<ImmutableArray<DocumentCategoryJsonFolder>?>.Default.GetHashCode(Folders);
	}

	public virtual bool Equals(DocumentCategoryJson? other)
	{
		// Properties on other are read only after reference identity fails and base.Equals
		// succeeds.
		return ((object)this == other || (base.Equals(other)
			&& EqualityComparer<string?>.Default.Equals(Doc_Category_Name, other.Doc_Category_Name)
			&& EqualityComparer<long?>.Default.Equals(Matter_Id, other.Matter_Id)
			&& EqualityComparer<ImmutableArray<DocumentCategoryJsonFolder>?>.Default.Equals(Folders, other.Folders)
			));
	}

	/// <summary>
	/// Backs with-expressions; the copy shares the same Folders array as the original.
	/// </summary>
	protected DocumentCategoryJson(DocumentCategoryJson original)
		: base(original)
	{
		Doc_Category_Name = original.Doc_Category_Name;
		Matter_Id = original.Matter_Id;
		Folders = original.Folders;
	}

	public DocumentCategoryJson()
	{
	}
}

public record DocumentCategoryJsonFolder
	: DocumentFolderRefJson
{
	/// <summary>
	/// CategoryId,
	/// </summary>
	public long? CategoryId
		{ get; init; }

	/// <summary>
	/// Folder_Name,
	/// </summary>
	public string? Folder_Name
		{ get; init; }

	/// <summary>
	/// Parent_Id,
	/// </summary>
	public long? Parent_Id
		{ get; init; }

	/// <summary>
	/// Matter_Id,
	/// </summary>
	public long? Matter_Id
		{ get; init; }

	/// <summary>
	/// Child folders of this node; equality sees only whether both records share one array, not
	/// what the arrays contain.
	/// </summary>
	public ImmutableArray<DocumentCategoryJsonFolder>? Folders { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Folder_Name);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(DocumentCategoryJsonFolder));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Same layout as the category record's printing, listing the five folder properties in
	/// declaration order.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(CategoryId));
		builder.Append(" = ");
		builder.Append(CategoryId.ToString());
		builder.Append(", ");

		builder.Append(nameof(Folder_Name));
		builder.Append(" = ");
		builder.Append(Folder_Name);
		builder.Append(", ");

		builder.Append(nameof(Parent_Id));
		builder.Append(" = ");
		builder.Append(Parent_Id.ToString());
		builder.Append(", ");

		builder.Append(nameof(Matter_Id));
		builder.Append(" = ");
		builder.Append(Matter_Id.ToString());
		builder.Append(", ");

		builder.Append(nameof(Folders));
		builder.Append(" = ");
		builder.Append(Folders.ToString());

		return true;
	}

	public override int GetHashCode()
	{
		// Same fold as the category record, applied to the five folder properties.
		return (((((base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(CategoryId)) * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Folder_Name)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Parent_Id)) * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Matter_Id)) * -1521134295) + EqualityComparer<ImmutableArray<DocumentCategoryJsonFolder>?>.Default.GetHashCode(Folders);
	}

	public virtual bool Equals(DocumentCategoryJsonFolder? other)
	{
		return ((object)this == other || (base.Equals(other)
			&& EqualityComparer<long?>.Default.Equals(CategoryId, other.CategoryId)
			&& EqualityComparer<string?>.Default.Equals(Folder_Name, other.Folder_Name)
			&& EqualityComparer<long?>.Default.Equals(Parent_Id, other.Parent_Id)
			&& EqualityComparer<long?>.Default.Equals(Matter_Id, other.Matter_Id)
			&& EqualityComparer<ImmutableArray<DocumentCategoryJsonFolder>?>.Default.Equals(Folders, other.Folders)
			));
	}

	protected DocumentCategoryJsonFolder(DocumentCategoryJsonFolder original)
		: base(original)
	{
		CategoryId = original.CategoryId;
		Folder_Name = original.Folder_Name;
		Parent_Id = original.Parent_Id;
		Matter_Id = original.Matter_Id;
		Folders = original.Folders;
	}

	public DocumentCategoryJsonFolder()
	{
	}
}
