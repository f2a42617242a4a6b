using UniversalMigrator.Connectivity.DynamicsBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.DynamicsBase;

public static class FrameExtensions
{
	/// <summary>
	/// Copies the row's created and last-modified times onto the packet; a null frame or row is
	/// returned as it is.
	/// </summary>
	public static Frame<T> WithMeta<T>(this Frame<T> This, AuditBaseJson? Value) where T : Packet, new()
	{
		if (This is not null && Value is not null)
		{
			This.Original.Created.At = Value.CreatedAt;
			This.Original.Updated.At = Value.ModifiedAt;
		}
		return This;
	}
}
