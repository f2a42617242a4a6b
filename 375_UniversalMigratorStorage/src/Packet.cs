namespace UniversalMigrator.Storage;

/// <summary>
/// Contains information about all the packets in the service where <see cref="Frame{TFields}"/> is backend entity
/// </summary>
public class Packet : OwnedMember, IHasId, IReferenceCode,IDisplayOrder
{
	//=========================================================================================================================
	#region PROPERTIES_INLINE
	public string Id { get; set; } = string.Empty;

	public string ReferenceCode { get; set; } = string.Empty;


	/// <summary>
	/// The three audit members start non-null, so their dates and authors can be set without null
	/// checks.
	/// </summary>
	public AuditDateMember Created { get; set; } = new AuditDateMember();
	public AuditDateMember Updated { get; set; } = new AuditDateMember();
	public AuditDateMember Deleted { get; set; } = new AuditDateMember();

	public PacketStatus Status { get; set; }

	/// <summary>
	/// The status that the source gives the record in its own words; null when it gives none.
	/// </summary>
	public TextMember? StatusOfRecord { get; set; }


	/// <summary>
	/// A null DisplayOrder means no explicit ordering was given.
	/// </summary>
	public long? DisplayOrder { get; set; }

	#endregion
	//=========================================================================================================================
	#region METHODS
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Id)
			.Prefix.Add(ReferenceCode)
			.Status.Add(Status);
	}

    #endregion
}
