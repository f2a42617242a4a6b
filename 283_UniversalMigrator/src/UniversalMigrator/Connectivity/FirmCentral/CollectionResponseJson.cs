/*
 * A record that wraps an optional immutable array of items from a response and supplies its own
 * text, equality, hashing and copy behaviour on top of the base record. The text form is the base
 * members followed by the collection.
 */
using System.Collections.Immutable;
using System.Text;

namespace UniversalMigrator.Connectivity.FirmCentral;

public record CollectionResponseJson<TJson> : JsonBase
{
	/// <summary>
	/// Null means no collection was set, which is different from an empty array.
	/// </summary>
	private readonly ImmutableArray<TJson>? _Collection;
	public ImmutableArray<TJson>? Collection
	{
		get
		{
			return this._Collection;
		}
		init
		{
			this._Collection = value;
		}
	}

	public override String ToString()
	{
		StringBuilder builder = new StringBuilder();
		builder.Append(FC.getCollectionResponseJsonBytes());
		builder.Append(FC.getString_Empty());
		// PrintMembers here always returns true, so a space is always written before the closing
		// brace.
		if (this.PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(FC.getComma());
		}

		builder.Append(FC.getCollection());
		// A null Collection prints as empty text, because a Nullable with no value gives an empty
		// string.
		builder.Append(this.Collection.ToString());
		return true;
	}

	public override int GetHashCode()
	{
		// ImmutableArray compares by the array it wraps, so two instances that hold equal items in
		// separate arrays give different hashes and are not equal.
		return base.GetHashCode() * -1521134295 + EqualityComparer<ImmutableArray<TJson>?>.Default.GetHashCode(this._Collection);
	}

	public virtual bool Equals(CollectionResponseJson<TJson>? other)
	{
		if ((object)this != other)
		{
			return base.Equals(other) && EqualityComparer<ImmutableArray<TJson>?>.Default.Equals(this._Collection, other!._Collection);
		}

		return true;
	}

	protected CollectionResponseJson(CollectionResponseJson<TJson> original) : base(original)
	{
		// The `with` expression uses this copy constructor, and the copy shares the original's
		// array.
		this._Collection = original._Collection;
	}

	public CollectionResponseJson()
	{
	}
}
