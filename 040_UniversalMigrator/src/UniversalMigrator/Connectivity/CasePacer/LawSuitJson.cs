/*
 * Maps one lawsuit record from JSON: its type, number, dates, accident location, lead and referral
 * sources, phase ids and fee. Its deletion, creation and modification markers are exposed through
 * IIsDeleted, ICreateDate and IModified. Only Description is added to the base debugger display.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

public record LawSuitJson : JsonRecord<long>, IModified, IIsDeleted, ICreateDate
{
	/// <summary>
	/// The JSON key LawsuitId, with a lower-case s, binds to Id.
	/// </summary>
	[JsonPropertyName("LawsuitId")]
	public override long Id { get; init; }

	public long? LawSuitTypeId { get; init; }

	public string? LawSuitNumber { get; init; }

	public DateTimeOffset? OpenDate { get; init; }

	public string? Description { get; init; }

	public DateTimeOffset? SoLDate { get; init; }

	public DateTimeOffset? AccidentDate { get; init; }

	public DateTimeOffset? DateCalled { get; init; }

	public string? LeadSource { get; init; }

	public string? ReferralSource { get; init; }

	public string? StateOfAccident { get; init; }

	/// <summary>
	/// The JSON keys LawSuitPhaseTypeId and SubPhaseTypeId bind to the phase properties numbered 1
	/// and 2.
	/// </summary>
	[JsonPropertyName("LawSuitPhaseTypeId")]
	public long? LawSuitPhaseType1Id { get; init; }

	[JsonPropertyName("SubPhaseTypeId")]
	public long? LawSuitPhaseType2Id { get; init; }

	public decimal? ContigentFee { get; init; }

	public DateTimeOffset? EvidenceLtr1SentDate { get; init; }

	public DateTimeOffset? EvidenceLtr2SentDate { get; init; }

	public string? CountyOfAccident { get; init; }

	public string? CityOfAccident { get; init; }

	public bool? IsDeleted { get; init; }

	public DateTimeOffset? CreateDate { get; init; }

	public DateTimeOffset? Modified { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
	}
}
