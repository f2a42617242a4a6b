using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// A case pacer models a record
/// with
/// <c>RecordId</c>,
/// <c>LawSuitId</c>,
/// <c>PlaintiffPartyId</c>,
/// <c>ContactPartyId</c>,
/// <c>RecordName</c>,
/// <c>RecordTypeId</c>,
/// <c>RecordSubtypeId</c>,
/// <c>ImportDate</c>,
/// <c>RequestDate</c>,
/// <c>ImportingUserId</c>,
/// <c>RecordFileId</c>, and
/// <c>Modified</c>,
/// whereby <c>RecordId</c> is read into the common <c>Id</c>.
/// </summary>
public record RecordJson : JsonRecord<long>, IModified
{
	[JsonPropertyName("RecordId")]
	public override long Id
	{
		get => base.Id;
		init => base.Id = value;
	}

	public long? LawSuitId { get; init; }   

	public long? PlaintiffPartyId { get; init; }   

	public long? ContactPartyId { get; init; }   

	public string? RecordName { get; init; }   

	/// <summary>
	/// The wire names RecordTypeId and RecordSubtypeId are read into RecordType1Id and
	/// RecordType2Id; renaming the properties needs no change to the attributes.
	/// </summary>
	[JsonPropertyName("RecordTypeId")]
	public long? RecordType1Id { get; init; }   

	[JsonPropertyName("RecordSubtypeId")]
	public long? RecordType2Id { get; init; }   

	public DateTimeOffset? ImportDate { get; init; }   

	public DateTimeOffset? RequestDate { get; init; }   

	public long? ImportingUserId { get; init; }   

	/// <summary>
	/// Refers to RecordFileJson.Id, which RecordFileEndpoint.DownloadAsync takes to fetch the
	/// content.
	/// </summary>
	public long? RecordFileId { get; init; }   

	/// <summary>
	/// Implements IModified, so a change tracker can compare this value across reads.
	/// </summary>
	public DateTimeOffset? Modified { get; init; }   

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.RecordName);
}
