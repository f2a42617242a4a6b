/*
 * Immutable record holding a long id from IdRecord alongside two string arrays, Value and
 * Description.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record NevCustomAttributeValueJson : IdRecord<long>
{
	/// <summary>
	/// Both arrays start as ImmutableArray.Empty rather than the default value, because reading
	/// Length or enumerating a default ImmutableArray throws.
	/// </summary>
	public NevCustomAttributeValueJson()
	{
		this.Value = ImmutableArray<string>.Empty;
		this.Description = ImmutableArray<string>.Empty;
	}

	protected NevCustomAttributeValueJson ( NevCustomAttributeValueJson original ) : base ( original )
	{
		this.Value = original.Value;
		this.Description = original.Description;
	}

	public ImmutableArray<string> Value { get; init; }

	public ImmutableArray<string> Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
	{
		// The debug view shows only the id and the values; Description is left out.
		return base.GetDebuggerDisplayBuilder ( Builder ).Id.Add ( this.Id ).Data.Add ( this.Value );
	}
}
