/*
 * Models a value list item from server JSON, with extensions that give parent and owner ids only
 * when their flags say they exist.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.MFiles
{
	[Serializable]
	public record ValueListItemJson : JsonRecord<long>
	{
		public string Name { get; init; }
		public long ParentId { get; init; }
		public long OwnerId { get; init; }
		public bool HasParent { get; init; }
		public bool HasOwner { get; init; }
		public bool HasIcon { get; init; }
		public bool HasAutomaticPermission { get; init; }
		public long ValueListId { get; init; }
		public string DisplayId { get; init; }
		public bool IsDeleted { get; init; }

		/// <summary>
		/// Stays null when the JSON omits it.
		/// </summary>
		public string? ItemGuid { get; init; } = null;



		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(Name)
					.Status.IsDeleted(IsDeleted)
			;
	}




	public static class ValueListItemJsonExtensions
	{
		/// <summary>
		/// Yields null if This is null or HasParent is false; for example, HasParent false with
		/// ParentId 0 gives null, not 0.
		/// </summary>
		public static long? GetParentId(this ValueListItemJson This)
			=> This?.HasParent == true
					? This.ParentId
					: null
			;
		/// <summary>
		/// Follows the same rule as GetParentId, gated on HasOwner.
		/// </summary>
		public static long? GetOwnerId(this ValueListItemJson This)
			=> This?.HasOwner == true
					? This.OwnerId
					: null
			;
	}
}
