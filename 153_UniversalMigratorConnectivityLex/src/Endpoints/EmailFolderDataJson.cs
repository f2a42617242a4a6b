/*
 * Models the reply for listing one email folder. It holds the shared directory id and deleted
 * flags, plus nullable lists of the subfolders, the directory hierarchy and the emails in the
 * folder. ToString, Equals, GetHashCode and the copy constructor add these three lists after the
 * BaseFolderDataJson handling.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
public record EmailFolderDataJson : BaseFolderDataJson
{
	public ImmutableArray<EmailFolderJson>? Directories { get; init; }
	public ImmutableArray<EmailFolderJson>? DirectoryHierarchy { get; init; }
	public ImmutableArray<EmailJson>? Emails { get; init; }

	/// <summary>
	/// The subfolders: the same list as <see cref="Directories"/> (not a JSON field of its own).
	/// </summary>
	[System.Text.Json.Serialization.JsonIgnore]
	public ImmutableArray<EmailFolderJson>? Folders => Directories;

	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(EmailFolderDataJson));
		_ = builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ' ');
		}
		_ = builder.Append(value: '}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ", ");
		}

		_ = builder.Append(value: "Directories");
		_ = builder.Append(value: " = ");
		// A null list prints as empty, because Nullable's ToString returns "" when it has no
		// value.
		_ = builder.Append(value: Directories.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "DirectoryHierarchy");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: DirectoryHierarchy.ToString());
		_ = builder.Append(value: ", ");
		_ = builder.Append(value: "Emails");
		_ = builder.Append(value: " = ");
		_ = builder.Append(value: Emails.ToString());

		return true;
	}
	/// <summary>
	/// Same multiply-and-add chain as the base, over Directories, DirectoryHierarchy and Emails in
	/// that order.
	/// </summary>
	public override int GetHashCode() => ((((base.GetHashCode() * -1521134295) + EqualityComparer<ImmutableArray<EmailFolderJson>?>.Default.GetHashCode(obj: Directories)) * -1521134295) + EqualityComparer<ImmutableArray<EmailFolderJson>?>.Default.GetHashCode(obj: DirectoryHierarchy)) * -1521134295 + EqualityComparer<ImmutableArray<EmailJson>?>.Default.GetHashCode(obj: Emails);

	/// <summary>
	/// Lists compare by wrapped array instance, not by content, so matching replies parsed
	/// separately are unequal.
	/// </summary>
	public virtual bool Equals(EmailFolderDataJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other) && EqualityComparer<ImmutableArray<EmailFolderJson>?>.Default.Equals(x: Directories, y: other.Directories) && EqualityComparer<ImmutableArray<EmailFolderJson>?>.Default.Equals(x: DirectoryHierarchy, y: other.DirectoryHierarchy) && EqualityComparer<ImmutableArray<EmailJson>?>.Default.Equals(x: Emails, y: other.Emails);
	/// <summary>
	/// The copy shares the backing arrays of all three lists.
	/// </summary>
	protected EmailFolderDataJson(EmailFolderDataJson original) : base(original: original)
	{
		Directories = original.Directories;
		DirectoryHierarchy = original.DirectoryHierarchy;
		Emails = original.Emails;
	}

	public EmailFolderDataJson()
	{
	}
}
