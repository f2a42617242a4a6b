/*
 * Holds six free-text matter fields as init-only strings; the record is fixed once built and
 * compares by value.
 */
#nullable enable

namespace UniversalMigrator.Connectivity.LeanLaw;

public record MatterJsonCustom : System.Text.Json.JsonRecord
{
	public string Adverse { get; init; }

	public string RelatedClients { get; init; }

	public string RelatedAdverse { get; init; }

	public string OpposingCounsel { get; init; }

	public string ReferralSource { get; init; }

	public string Instructions { get; init; }
}
