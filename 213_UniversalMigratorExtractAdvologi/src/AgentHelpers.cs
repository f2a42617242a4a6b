using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

/// <summary>
/// Values and frame helpers the agents share.
/// </summary>
internal static class AgentHelpers
{
	public const string empty = "";

	/// <summary>
	/// The billing status of an entry that has been billed.
	/// </summary>
	public const string is_billed = "Billed";

	/// <summary>
	/// Copies the record's created and last-modified times and users onto the frame. A null frame
	/// or record is returned as it is.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, JsonBase? Value) where T : Packet, new()
	{
		if (This is not null && Value is not null)
		{
			This.Original.Created.At = Value.CreatedDate;
			This.Original.Created.By = PolymorphicIds.FromUser(Value.CreatedById ?? empty);
			This.Original.Updated.At = Value.LastModifiedDate;
			This.Original.Updated.By = PolymorphicIds.FromUser(Value.LastModifiedById ?? empty);
		}
		return This;
	}

	/// <summary>
	/// Picklist values carry no created or modified data: the frame is returned as it is.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, PicklistItemJson? Value) where T : Packet, new() => This;

	/// <summary>
	/// The first pair whose id and type are both set, or a blank pair.
	/// </summary>
	public static (string Id, string Type) FirstValidOrBlank(this (string Id, string Type)[] This) => PolymorphicIds.FirstValidOrBlank(This);
}

/// <summary>
/// For values a record must have: a missing one fails the item instead of being stored as null.
/// </summary>
internal static class Assert
{
	public static T ShouldNeverHappen<T>() => throw new InvalidOperationException($"A required {typeof(T).Name} value is missing.");
}
