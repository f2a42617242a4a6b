/*
 * Describes a company's related records as id references, each held in either a single DataJson or
 * a DataJsonList.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Common.Json;

namespace UniversalMigrator.Connectivity.Lawmatics;

public record CompanyJsonLinks : JsonLinks
	{
	/// <summary>
	/// The list-valued links (Prospects, Tags, Contacts) can carry several references; the others
	/// hold one.
	/// </summary>
	public DataJsonList<IdReferenceJson> Prospects { get; init; }
	public DataJsonList<IdReferenceJson> Tags { get; init; }
	public DataJson<IdReferenceJson> Primary_Contact { get; init; }
	public DataJson<IdReferenceJson> Client { get; init; }
	public DataJson<IdReferenceJson> Company { get; init; }
	public DataJsonList<IdReferenceJson> Contacts { get; init; }
	public DataJson<IdReferenceJson> Created_By { get; init; }
	};
