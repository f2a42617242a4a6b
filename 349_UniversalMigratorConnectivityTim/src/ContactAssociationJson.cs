namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// A JSON record type containing the details for a <see cref="ProjectJson">project/contact</see> association.
/// </summary>
public record ContactAssociationJson : JsonBase<long>
{
	/// <summary>
	/// Gets the contact id value.
	/// </summary>
	public long ContactId { get; init; }
	/// <summary>
	/// Gets the contact-type code value.
	/// </summary>
	public string ContactType { get; init; } = null!;
	/// <summary>
	/// Gets the client id value of the client contact.
	/// </summary>
	public long ClientId { get; init; }
	/// <summary>
	/// Gets the project id value of the project contact.
	/// </summary>
	public long ProjectId { get; init; }

	// ├───────────────────┤ Supporting Members ├────────────────────┤ \\

	/// <inheritdoc/>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
				.Type.Add(ContactType);
}
