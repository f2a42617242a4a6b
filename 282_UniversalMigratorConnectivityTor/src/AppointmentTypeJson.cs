/*
 * Maps an appointment type row's JSON onto an immutable record: curo_name becomes Subject,
 * curo_description becomes Description, and curo_appointmenttypeid fills the inherited Id.
 */
#nullable enable
namespace UniversalMigrator.Connectivity.Tornedex;

public record AppointmentTypeJson : DynamicsBase.AuditBaseJson
{
	#region Members

	readonly string? _Subject;
	[JsonPropertyName("curo_name")]
	public string? Subject { get => _Subject; init => _Subject = value; }

	readonly string? _Description;
	[JsonPropertyName("curo_description")]
	public string? Description { get => _Description; init => _Description = value; }

	#endregion
	#region Members

	/// <summary>
	/// Overrides Id only to give it this table's JSON key; the value itself is still stored by the
	/// base.
	/// </summary>
	[JsonPropertyName("curo_appointmenttypeid")]
	public override string? Id { get => base.Id; init => base.Id = value; }

	/// <summary>
	/// Appends Subject after whatever the base display builder adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Subject);

	#endregion
}
