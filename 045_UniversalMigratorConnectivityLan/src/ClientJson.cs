namespace UniversalMigrator.Connectivity.LandeDex;

public record ClientJson:JsonRecord<Int64>
{
	/// <inheritdoc cref="UniversalId"/>
	[JsonPropertyName("ClientId")]
	public override Int64 Id { get; init; }
	
	/// <summary>
	/// null! only quiets nullability checks, so a response without ClientName still leaves it null.
	/// </summary>
	public String ClientName { get; init; } = null!;
	
	/// <summary>
	/// Refers to ClientTypeJson.Id.
	/// </summary>
	public Int64 ClientTypeId { get; init; }
	
	/// <summary>
	/// 	<list type="bullet">
	///		<item><inheritdoc cref="InternalId"/></item>
	///		<item><inheritdoc cref="UniversalId"/></item>
	///		</list>
	/// </summary>
	public String? ClientNo { get; init; }
	
	/// <remarks>
	/// SQL BIT
	/// <list type="bullet">
	/// <item><see langword="true">1</see></item>
	/// <item><see langword="false">null</see></item>
	/// <item><see langword="false">0</see></item>
	/// </list>
	/// </remarks>
	public Int64 IsActive { get; init; }
	
	/// <seealso cref="UniversalIntegrationId.Email"/>
	public String? Email { get; init; }
	
	/// <seealso cref="UniversalIntegrationId.ClientGroup"/>
	public String? ClientGroup { get; init; }
	
	public String? TbClientCode { get; init; }
	
	public String? ExternalId1 { get; init; }
	
	public String? ExternalId2 { get; init; }
	
	public String? ExternalId3 { get; init; }

	/// <summary>
	/// The 1st and or only <see cref="string"/> <see cref="ClientJson"/> custom field, that may contain a value.
	/// <list type="bullet">
	/// <item>
	/// <remarks>
	/// Examples
	/// <list type="bullet">
	///	<item><see cref="Email"/></item>
	///	</list>
	///	</remarks>
	/// </item>
	/// </list>
	/// </summary>
	public String? CustomField1 { get; init; }

	/// <inheritdoc cref="CustomField1"/>
	public String? CustomField2 { get; init; }

	/// <inheritdoc cref="CustomField1"/>
	public String? CustomField3 { get; init; }

	/// <inheritdoc cref="CustomField1"/>
	public String? CustomField4 { get; init; }

	/// <inheritdoc cref="CustomField1"/>
	public String? CustomField5 { get; init; }

	/// <summary>
	/// The debugger display shows just the name, so the ids and custom fields stay out of it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
	.Data	.Add(ClientName);
}
