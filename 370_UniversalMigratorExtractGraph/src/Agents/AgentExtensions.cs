/*
 * Extension helpers that copy Graph creation and modification metadata onto a storage frame and
 * derive display names for drives and drive items. Both WithMeta overloads write the Original
 * Created/Updated stamps through WithCreatedBy and WithUpdatedBy. Those two share
 * GetIdentitySetInfo to split a Graph identity set into acting and on-behalf-of user ids.
 */
using System;
using System.Linq;
using Microsoft.Graph.Models;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Graph.Agents;

internal static class AgentExtensions
{
	/// <summary>
	/// Versions carry only modification data, so only the Updated stamp is set. Returns the same
	/// frame for chaining, and a null frame passes through untouched.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, BaseItemVersion Input)
		where T : Packet, new()
	{
		var Results = This;

		if (This is not null)
		{
			This.WithUpdatedBy(Input.LastModifiedBy, Input.LastModifiedDateTime);
		}

		return Results;
	}

	public static void WithCreatedBy<T>(this Frame<T> This, IdentitySet? Input, DateTimeOffset? CreatedAt)
		where T : Packet, new()
	{
		var (ByUserId, OnBehalfOfUserId) = GetIdentitySetInfo(Input);

		This.Original.Created.By = PolymorphicIds.FromUser(ByUserId);
		This.Original.Created.OnBehalfOf = PolymorphicIds.FromUser(OnBehalfOfUserId);
		This.Original.Created.At = CreatedAt;
	}

	public static void WithUpdatedBy<T>(this Frame<T> This, IdentitySet? Input, DateTimeOffset? UpdatedAt)
		where T : Packet, new()
	{
		var (ByUserId, OnBehalfOfUserId) = GetIdentitySetInfo(Input);

		This.Original.Updated.By = PolymorphicIds.FromUser(ByUserId);
		This.Original.Updated.OnBehalfOf = PolymorphicIds.FromUser(OnBehalfOfUserId);
		This.Original.Updated.At = UpdatedAt;
	}

	public static Frame<T> WithMeta<T>(this Frame<T> This, BaseItem Input)
		where T : Packet, new()
	{
		var Results = This;

		if (This is not null)
		{
			This.WithCreatedBy(Input.CreatedBy, Input.CreatedDateTime);
			This.WithUpdatedBy(Input.LastModifiedBy, Input.LastModifiedDateTime);
		}

		return Results;
	}

	private static (string ByUserId, string OnBehalfOfUserId) GetIdentitySetInfo(IdentitySet? Input)
	{
		// The application id is listed before the user id, and blank ids are dropped. Skip(1)
		// means OnBehalfOf draws only from the ids after the first. With both ids set, the
		// application feeds By and the user feeds OnBehalfOf, while a lone user id lands in By.
		var ProcessIds = new[]
		{
			Input?.Application?.Id,
			Input?.User?.Id
		}.WhereIsNotBlank().ToArray();

		var ByUserId = ProcessIds.Skip(0).Coalesce();

		var OnBehalfOfUserId = ProcessIds.Skip(1).Coalesce();

		return (ByUserId, OnBehalfOfUserId);
	}

	/// <summary>
	/// Falls back to the id when the name is blank.
	/// </summary>
	public static string GetDisplayName(this Drive Input)
		=> new[] { Input?.Name, Input?.Id }.WhereIsNotBlank().Coalesce();

	public static string GetDisplayName(this DriveItem This)
		=> new[] { This?.Name, This?.Id }.WhereIsNotBlank().Coalesce();
}
