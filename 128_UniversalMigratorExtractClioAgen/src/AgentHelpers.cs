/*
 * Extension helpers that copy a source record's created and updated timestamps onto a frame's
 * original packet. The params overload uses the first non-null record. A null frame or a null
 * record leaves the frame unchanged.
 */
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

static class AgentHelpers
{
	public static Frame<T> WithMeta<T>(this Frame<T> This, params IRecordBase?[] Values)
		where T : Packet, new() => This.WithMeta(Values.EmptyIfNull().WhereIsNotNull().FirstOrDefault());

	public static Frame<T> WithMeta<T>(this Frame<T> This, IRecordBase? Value) where T : Packet, new()
	{
		if (This is not null && Value is not null)
		{
			var Meta = Value;

			This.Original.Created.At = Meta.Created_At;
			This.Original.Updated.At = Meta.Updated_At;
		}

		return This;
	}
}
