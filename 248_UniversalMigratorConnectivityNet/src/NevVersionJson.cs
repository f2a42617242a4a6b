/*
 * Immutable record for one version of an item, covering its number, label, extension, source,
 * size, four status flags, and created and modified stamps. Both timestamps are decoded by
 * DateTimeOffsetEpochJsonConverter.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.NetDocuments;

public record NevVersionJson : JsonRecord
{
	/// <summary>
	/// Only the four user strings are set to empty; Label, Description and Ext stay null until
	/// something assigns them.
	/// </summary>
	public NevVersionJson()
	{
		this.CreatedBy = string.Empty;
		this.CreatedByGuid = string.Empty;
		this.ModifiedBy = string.Empty;
		this.ModifiedByGuid = string.Empty;
	}

	/// <summary>
	/// Copy constructor used by with-expressions; all sixteen properties are copied by hand, so any
	/// new property must be added here too.
	/// </summary>
	protected NevVersionJson ( NevVersionJson original ) : base ( original )
	{
		this.Number = original.Number;
		this.Label = original.Label;
		this.Description = original.Description;
		this.Ext = original.Ext;
		this.Source = original.Source;
		this.Size = original.Size;
		this.Official = original.Official;
		this.Locked = original.Locked;
		this.Annotations = original.Annotations;
		this.DeliveryRevoked = original.DeliveryRevoked;
		this.Created = original.Created;
		this.CreatedBy = original.CreatedBy;
		this.CreatedByGuid = original.CreatedByGuid;
		this.Modified = original.Modified;
		this.ModifiedBy = original.ModifiedBy;
		this.ModifiedByGuid = original.ModifiedByGuid;
	}

	public long Number { get; init; }

	public string Label { get; init; }

	public string Description { get; init; }

	public string Ext { get; init; }

	public long Source { get; init; }

	public long Size { get; init; }

	public bool Official { get; init; }

	public bool Locked { get; init; }

	public bool Annotations { get; init; }

	public bool DeliveryRevoked { get; init; }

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
		// Number is shown as the id and Official as the current-version flag, with Size given a
		// byte unit; for example, version 3 of 2048 bytes shows 3, its label, its flags, and 2048
		// byte.
		return base.GetDebuggerDisplayBuilder ( Builder ).Id.Add ( this.Number ).Data.Add ( this.Label ).Status.IsCurrent ( this.Official ).Status.IsLocked ( this.Locked ).Postfix.AddExpression ( this.Size, "byte" );
	}
}
