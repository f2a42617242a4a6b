using System.Text;

namespace UniversalMigrator.Storage.Legacy;

/// <summary>
/// Base Legacy Record Type for Data Migration purposes.
/// It's basically left to the derived Store, to merge Behaviors up and across.
/// </summary>
/// <remarks>
/// By Contract should try to be non-sealed, but this base itself should be static implementation-free of it's Migration Source.
/// </remarks>
public abstract record LegacyRecord : DisplayRecord
{
	/// <inheritdoc/>
	protected override Type EqualityContract => typeof(LegacyRecord);
	/// <summary>
	/// The rows of <paramref name="Query"/>, each read by <paramref name="Parser"/>, for records that
	/// list themselves without naming <see cref="LegacyParser"/>.
	/// </summary>
	protected static IAsyncEnumerable<T> ListAsync<T>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, string Query, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	/// <inheritdoc/>
	public override string ToString()
	{
		// Builds the text as the type name, an opening brace, the members from PrintMembers, then
		// a closing brace, so derived records keep one layout.
		var builder = new StringBuilder();
		builder.Append($$"""
			{{GetType().Name}}{{Braces.Left}}
			""");
		// PrintMembers returns false when nothing was written; the space before the closing brace
		// is added only after printed members.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
	/// <inheritdoc/>
	public override int GetHashCode() => base.GetHashCode();
	/// <inheritdoc/>
	public virtual bool Equals(LegacyRecord? other) =>
		ReferenceEquals(this, other) || base.Equals(other);
}


/// <summary>
/// Generic-aware Legacy Record Type for Data Migration purposes, implements IHasId{TKey}.
/// </summary>
/// <typeparam name="TKey">Key Type</typeparam>
/// <remarks>
/// By Contract should try to be non-sealed, but this base itself should be static implementation-free of it's Migration Source.
/// </remarks>
public abstract record LegacyRecord<TKey> : LegacyRecord, IHasId<TKey>, IComparable
{
	/// <inheritdoc/>
	protected override Type EqualityContract => typeof(LegacyRecord<TKey>);
	/// <inheritdoc/>
	public required TKey Id { get; init; } = DatabaseKey<TKey>.Default;
	/// <inheritdoc/>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Id.Add(Id);
	/// <inheritdoc/>
	int IComparable.CompareTo(object? obj) => CompareTo(obj);
	/// <inheritdoc/>
	protected virtual int CompareTo(object? obj) => obj is IHasId<TKey> that ? Comparer<TKey>.Default.Compare(Id, that.Id) : 0;
	/// <inheritdoc/>
	public override string ToString()
	{
		// Repeated here so the generic record prints its own type name and its Id through the
		// overridden PrintMembers.
		var builder = new StringBuilder();
		builder.Append($$"""
			{{GetType().Name}}{{Braces.Left}}
			""");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}
	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator goes in only when the base wrote members, so the Id never follows a
		// leading comma.
		if (base.PrintMembers(builder))
			builder.Append($""", """);
		builder.Append($$"""Id = {{Id}}""");
		// Always true, because the Id is always printed and the caller must add the trailing
		// space.
		return true;
	}
	/// <inheritdoc/>
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<TKey>.Default.GetHashCode(Id!);
	/// <inheritdoc/>
	public virtual bool Equals(LegacyRecord<TKey>? other) =>
		ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<TKey>.Default.Equals(Id, other.Id);
}
