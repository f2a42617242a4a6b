/*
 * Immutable record of an item's name, extension, size, and who created and last changed it and
 * when, bound through System.Text.Json. Both timestamps pass through
 * DateTimeOffsetEpochJsonConverter rather than the default date handling.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record NevAttributesJson : JsonRecord
{
	/// <summary>
	/// The strings start empty rather than null, so a property left unset still reads as an empty
	/// string; Size and the dates keep their zero defaults.
	/// </summary>
	public NevAttributesJson()
	{
		this.Name = string.Empty;
		this.Ext = string.Empty;
		this.CreatedBy = string.Empty;
		this.CreatedByGuid = string.Empty;
		this.ModifiedBy = string.Empty;
		this.ModifiedByGuid = string.Empty;
	}

	/// <summary>
	/// Copy constructor used by record with-expressions; each property must be listed here, or a
	/// copied record loses that value.
	/// </summary>
	protected NevAttributesJson ( NevAttributesJson original ) : base ( original )
	{
		this.Name = original.Name;
		this.Ext = original.Ext;
		this.Size = original.Size;
		this.Created = original.Created;
		this.CreatedBy = original.CreatedBy;
		this.CreatedByGuid = original.CreatedByGuid;
		this.Modified = original.Modified;
		this.ModifiedBy = original.ModifiedBy;
		this.ModifiedByGuid = original.ModifiedByGuid;
	}

	public string Name { get; init; }

	public string Ext { get; init; }

	public long Size { get; init; }

	[JsonConverter ( typeof ( DateTimeOffsetEpochJsonConverter ) )]
	public DateTimeOffset Created { get; init; }

	public string CreatedBy { get; init; }

	public string CreatedByGuid { get; init; }

	[JsonConverter ( typeof ( DateTimeOffsetEpochJsonConverter ) )]
	public DateTimeOffset Modified { get; init; }

	public string ModifiedBy { get; init; }

	public string ModifiedByGuid { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder ( DisplayBuilder Builder )
	{
		// Joins Name and Ext through the separator constant, so the debug view shows the full file
		// name rather than the two parts.
		return base.GetDebuggerDisplayBuilder ( Builder ).Data.Add ( $"{this.Name}{Melvirel.Resources.Directory.Extension}{this.Ext}" );
	}
}
