using System.Collections.Immutable;
using System.Text;
using System.Text.Json.Linq.Attributes;
using System.Text.Json.Linq.Serialization;
using System.Threading.Resources;

namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// Provides for search parameters.
/// </summary>
public record WorkspaceListRequest : CabinetIdRequest
{
	/// <summary>
	/// Gets the list of profile attributes to return.
	/// </summary>
	[JsonProperty(JsonKeys.ProfileAttributes)]
	public ImmutableList<long> ProfileAttributes { get; init; } = ImmutableList.Create<long>();

	/// <summary>
	/// Gets the field by which to order the search results.
	/// </summary>
	[JsonProperty(JsonKeys.SearchOrderField)]
	public SearchOrderField SearchOrderField { get; init; }

	/// <summary>
	/// Gets the direction by which to order the search results.
	/// </summary>
	[JsonProperty(JsonKeys.SearchOrder)]
	public SearchOrder SearchOrder { get; init; } = SearchOrder.Descending;

	/// <summary>
	/// Gets the search filter expression.
	/// </summary>
	[JsonProperty(JsonKeys.SearchFilter)]
	public SearchCondition SearchFilter { get; init; }

	/// <inheritdoc/>
	public override string ToString()
	{
		StringBuilder Builder = new StringBuilder();
		Builder.Append($"{TextResources.IDS_WorkspaceListRequest} ");
		Builder.Append('{');

		// PrintMembers always returns true, so a space always comes before the closing brace.
		if (PrintMembers(Builder))
			Builder.Append(' ');

		Builder.Append('}');
		return Builder.ToString();
	}

	/// <inheritdoc/>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is added only after members the base record actually wrote.
		if (base.PrintMembers(builder))
			builder.Append(ResourceExtensions.CSVSeparator);

		builder.Append($"{nameof(ProfileAttributes)} = ");
		// The list is appended as an object, so its own ToString form decides the text, not its
		// elements.
		builder.Append(ProfileAttributes);
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{nameof(SearchOrderField)} = ");
		builder.Append(SearchOrderField.ToString());
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{nameof(SearchOrder)} = ");
		builder.Append(SearchOrder.ToString());
		builder.Append($"{TextResources.IDS_CSVSeparator} " +
			$"{nameof(SearchFilter)} = ");
		// A null filter appends nothing, which leaves an empty value after the equals sign.
		builder.Append(SearchFilter);

		return true;
	}
}
