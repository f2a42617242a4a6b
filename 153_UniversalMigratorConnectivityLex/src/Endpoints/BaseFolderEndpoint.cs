/*
 * Lists one folder of a matter through a request that each subclass supplies, and returns the
 * reply's payload as a folder data record. A caller passes either a folder record, whose MatterId
 * and GetFullPath result are read, or a matter id and path directly. Both routes end in the second
 * ListAsync, which drops one leading slash, skips blank paths and hands the rest to
 * ListInternalResponseAsync, then unwraps the response with AsDataAsync. A null record or a blank
 * path yields null without any request. The three folder records below add no members; they exist
 * as distinct types, and their ToString prints their own name.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public abstract class BaseFolderEndpoint<TData> : Endpoint
	where TData : BaseFolderDataJson
{

	/// <summary>
	/// Implemented per folder kind. It receives the path only after the second ListAsync has
	/// rejected blank paths and removed a single leading slash.
	/// </summary>
	protected abstract Task<ItemResponseJson<TData>> ListInternalResponseAsync(long MatterId, string Folder, CancellationToken Token);

	public async Task<TData?> ListAsync(BaseFolderJson Input, CancellationToken Token = default)
	{
		TData? y = default;
		// A null folder record returns null and sends no request.
		if (Input is not null)
		{
			BaseFolderJson z = Input;
			long  MatterId = z.MatterId;
			string Folder = BaseFolderJsonExtensions.GetFullPath(z);

			y = await ListAsync(MatterId: MatterId, Folder: Folder, Token: Token).DefaultAwait();
		}
		return y;
	}
	public async Task<TData?> ListAsync(long MatterId, string Folder, CancellationToken Token = default)
	{
		TData? y = default;
		// A path that fails IsNotBlank leaves the result at default, so callers get null rather
		// than an empty listing.
		if (Folder.IsNotBlank())
		{
			// Only one slash is removed, so "/A/B" becomes "A/B" while "//A" becomes "/A".
			if (Folder.StartsWith(value: "/", comparisonType: StringComparison.InvariantCultureIgnoreCase))
			{
				Folder = Folder.Substring(1);
			}
			// AsDataAsync turns the raw item response into its TData payload before it is
			// returned.
			y = await ListInternalResponseAsync(MatterId: MatterId, Folder: Folder, Token: Token).AsDataAsync<TData>().DefaultAwait();
		}
		return y;
	}
}

/// <summary>
/// Carries only the BaseFolderJson members. The separate type keeps document folders apart from
/// email and note folders in listing replies.
/// </summary>
public record DocumentFolderJson : BaseFolderJson
{
	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(DocumentFolderJson));
		_ = builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ' ');
		}
		_ = builder.Append(value: '}');
		return builder.ToString();
	}
	/// <summary>
	/// Prints exactly the base members; only the name written by ToString differs.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder: builder);
	public override int GetHashCode() => base.GetHashCode();

	/// <summary>
	/// Adds no checks beyond the reference shortcut and the base comparison.
	/// </summary>
	public virtual bool Equals(DocumentFolderJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other);
	protected DocumentFolderJson(DocumentFolderJson original) : base(original: original)
	{
	}

	public DocumentFolderJson()
	{
	}
}

/// <summary>
/// Same shape as DocumentFolderJson, used for the folder lists in email listings.
/// </summary>
public record EmailFolderJson : BaseFolderJson
{
	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(EmailFolderJson));
		_ = builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ' ');
		}
		_ = builder.Append(value: '}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder: builder);
	public override int GetHashCode() => base.GetHashCode();

	public virtual bool Equals(EmailFolderJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other);
	protected EmailFolderJson(EmailFolderJson original) : base(original: original)
	{
	}

	public EmailFolderJson()
	{
	}
}

/// <summary>
/// Same shape again, used for the folder lists in note listings.
/// </summary>
public record NoteFolderJson : BaseFolderJson
{
	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(NoteFolderJson));
		_ = builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ' ');
		}
		_ = builder.Append(value: '}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder: builder);
	public override int GetHashCode() => base.GetHashCode();

	public virtual bool Equals(NoteFolderJson? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other);
	protected NoteFolderJson(NoteFolderJson original) : base(original: original)
	{
	}

	public NoteFolderJson()
	{
	}
}
