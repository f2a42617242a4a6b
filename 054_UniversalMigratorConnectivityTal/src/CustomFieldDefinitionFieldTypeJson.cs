/*
 * Record for a custom field type whose numeric Value serves as its identifier, with a label and a
 * widget flag.
 */
using UniversalMigrator.Data.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CustomFieldDefinitionFieldTypeJson : JsonBase, IHasId<long>, IHasId
{
	public long Value
	{
		get;
		init;
	}

	public string Label
	{
		get;
		init;
	}

	public bool IsWidget
	{
		get;
		init;
	}

	/// <summary>
	/// Both IHasId forms expose Value; the string one is Value.ToString(), so a Value of 7 gives
	/// "7".
	/// </summary>
	long IHasId<long>.Id => Value;

	string IHasId.Id => Value.ToString();

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Label);
}
