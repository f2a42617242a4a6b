/*
 * Lists a matter sub-status's relationships to other records, each as a nullable wrapper around id
 * references. Relationships that can hold many records use DataJsonList, and single ones use
 * DataJson. The properties are only declared here and are filled through init.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record MatterSubStatusJsonLinks : JsonLinks
{
	/// <summary>
	/// Every link in this record may be null, so callers must check it before reading its
	/// references.
	/// </summary>
	public DataJsonList<IdReferenceJson>? Addresses { get; init; }

	public DataJsonList<IdReferenceJson>? Assigned_Staff { get; init; }

	public DataJsonList<IdReferenceJson>? Documents { get; init; }

	public DataJsonList<IdReferenceJson>? Emails { get; init; }

	public DataJsonList<IdReferenceJson>? Events { get; init; }

	public DataJsonList<IdReferenceJson>? File_Requests { get; init; }

	public DataJsonList<IdReferenceJson>? Invoices { get; init; }

	public DataJsonList<IdReferenceJson>? Notes { get; init; }

	public DataJsonList<IdReferenceJson>? Phone_Numbers { get; init; }

	/// <summary>
	/// From here on each link wraps a single IdReferenceJson instead of a list.
	/// </summary>
	public DataJson<IdReferenceJson>? Source { get; init; }

	public DataJson<IdReferenceJson>? Campaign { get; init; }

	public DataJson<IdReferenceJson>? Stage { get; init; }

	public DataJson<IdReferenceJson>? Company { get; init; }

	public DataJson<IdReferenceJson>? Practice_Area { get; init; }

	public DataJson<IdReferenceJson>? Contact { get; init; }

	public DataJson<IdReferenceJson>? Lead_Attorney { get; init; }

	public DataJson<IdReferenceJson>? Originating_Attorney { get; init; }

	public DataJson<IdReferenceJson>? Owned_By { get; init; }

	public DataJson<IdReferenceJson>? Created_By { get; init; }
}
