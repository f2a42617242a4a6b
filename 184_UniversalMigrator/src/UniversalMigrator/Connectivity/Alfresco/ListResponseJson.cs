using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Represents the schema of an unparameterised multiple resource response.
/// </summary>
public record ListResponseJson : ResponseJson;

/// <summary>
/// Represents the schema of a parameterised multiple resource response.
/// </summary>
/// <typeparam name="T">The dataset type.</typeparam>
public record ListResponseJson<T> : ListResponseJson
{
	/// <summary>
	/// Gets the multiple resources.
	/// </summary>
	public ListResponseJsonList<T> List { get; init; } = null!;
}

/// <summary>
/// Represents the schema of an unparameterised multiple resource response.
/// </summary>
public record ListResponseJsonList : JsonRecord
{
	/// <summary>
	/// Gets the pagination information relating to the <see cref="ListResponseJson" />.
	/// </summary>
	public ListResponseJsonListPagination Pagination { get; init; } = null!;
}

/// <summary>
/// Represents the pagination information relating to the <see cref="ListResponseJson" />.
/// </summary>
public record ListResponseJsonListPagination : JsonRecord
{
	/// <summary>
	/// Gets the number of entries in this response.
	/// </summary>
	public long Count { get; init; }

	/// <summary>
	/// Gets a value indicating whether some of the collection entries are missing because the response was pagination constrained.
	/// </summary>
	public bool HasMoreItems { get; init; }

	/// <summary>
	/// Gets the maximum number of entries in this response.
	/// </summary>
	public long MaxItems { get; init; }

	/// <summary>
	/// Gets the number of entries to skip in this response.
	/// </summary>
	public long SkipCount { get; init; }

	/// <summary>
	/// Gets the number of entries in the database.
	/// </summary>
	public long TotalItems { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Status.AddExpression(this.HasMoreItems);
}

/// <summary>
/// Represents the schema of a parameterised multiple resource response.
/// </summary>
/// <typeparam name="T">The dataset type.</typeparam>
public record ListResponseJsonList<T> : ListResponseJsonList
{
	/// <summary>
	/// Gets the collection of resources.
	/// </summary>
	public ImmutableArray<EntryResponseJson<T>>? Entries { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.AddCount(this.Entries);
}
