// Text table: its text is not in this repository. Each member gives its own name
// (nameof), so the members stay distinct as keys and labels; no text of the outside product is
// written here.
namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The wording of the probate, estate and trust steps.
/// </summary>
public static class T
{
	/// <summary>
	/// T holds lowercase keys whose values equal their identifiers, including runs of two or three
	/// underscores. This value keeps both underscores before will_contest, so a key typed with one
	/// underscore would not match it.
	/// </summary>
	public const string application_for_adjudication_of_probate__will_contest = nameof(application_for_adjudication_of_probate__will_contest);
	public const string archiving_the_original_instruments = nameof(archiving_the_original_instruments);
	public const string certificate_of_the_trust = nameof(certificate_of_the_trust);
	/// <summary>
	/// corrections is also the tail of estate_closing___corrections. EndsWith("corrections")
	/// matches both, while equality matches only this one.
	/// </summary>
	public const string corrections = nameof(corrections);
	public const string court_fees = nameof(court_fees);
	public const string decree_of_administration_of_estate = nameof(decree_of_administration_of_estate);
	public const string deed_transferring_title_to_trust = nameof(deed_transferring_title_to_trust);
	/// <summary>
	/// Three underscores sit in this value, and the count is part of the key.
	/// "defective_execution_returning_for_resigning" would be a different string.
	/// </summary>
	public const string defective_execution___returning_for_resigning = nameof(defective_execution___returning_for_resigning);
	public const string estate_closing___annual_settlement = nameof(estate_closing___annual_settlement);
	public const string estate_closing___corrections = nameof(estate_closing___corrections);
	public const string estate_closing___filing_the_final_report = nameof(estate_closing___filing_the_final_report);
	public const string estate_closing___revisions = nameof(estate_closing___revisions);
	public const string estate_closing___work_report_review = nameof(estate_closing___work_report_review);
	public const string estate_inventory___drafting_the_inventory_schedules = nameof(estate_inventory___drafting_the_inventory_schedules);
	public const string estate_inventory___filed_and_copied_to_heirs = nameof(estate_inventory___filed_and_copied_to_heirs);
	public const string estate_inventory___marshalling_and_valuation = nameof(estate_inventory___marshalling_and_valuation);
	public const string estate_inventory___preparing_and_filing_the_schedules = nameof(estate_inventory___preparing_and_filing_the_schedules);
	public const string estate_inventory___revisions = nameof(estate_inventory___revisions);
	/// <summary>
	/// estate_questionnaire is a prefix of the three keys after it, so
	/// StartsWith("estate_questionnaire") matches four members.
	/// </summary>
	public const string estate_questionnaire = nameof(estate_questionnaire);
	public const string estate_questionnaire___entering_estate_data = nameof(estate_questionnaire___entering_estate_data);
	/// <summary>
	/// Members follow ordinal order. Since "_" (0x5F) sorts before "c" (0x63), this
	/// triple-underscore key sorts ahead of the double-underscore completed_and_returned key that
	/// follows.
	/// </summary>
	public const string estate_questionnaire___preparation = nameof(estate_questionnaire___preparation);
	public const string estate_questionnaire__completed_and_returned = nameof(estate_questionnaire__completed_and_returned);
	public const string estate_valuation = nameof(estate_valuation);
	public const string evidence_of_ratification_of_document = nameof(evidence_of_ratification_of_document);
	/// <summary>
	/// executed is also the tail of funding_the_trust__returned_yet_unexecuted, so an
	/// EndsWith("executed") check matches both.
	/// </summary>
	public const string executed = nameof(executed);
	public const string execution_of_instruments = nameof(execution_of_instruments);
	public const string filing_copy = nameof(filing_copy);
	/// <summary>
	/// "funding_the_trust___" with three underscores starts this key and the next, but not the
	/// __returned_yet_unexecuted one. StartsWith with that text therefore picks two of the three
	/// funding keys.
	/// </summary>
	public const string funding_the_trust___execution = nameof(funding_the_trust___execution);
	public const string funding_the_trust___preparation = nameof(funding_the_trust___preparation);
	public const string funding_the_trust__returned_yet_unexecuted = nameof(funding_the_trust__returned_yet_unexecuted);
	public const string notarized = nameof(notarized);
	public const string notarizing_the_instruments = nameof(notarizing_the_instruments);
	public const string notary_fee_local = nameof(notary_fee_local);
	public const string notice_to_the_beneficiaries = nameof(notice_to_the_beneficiaries);
	public const string objections_to_the_probate_of_the_will = nameof(objections_to_the_probate_of_the_will);
	public const string order_admitting_the_will_to_probate = nameof(order_admitting_the_will_to_probate);
	public const string order_of_discharge = nameof(order_of_discharge);
	public const string order_rejecting_the_will_to_probate = nameof(order_rejecting_the_will_to_probate);
	/// <summary>
	/// petition_for_probate starts the five keys after it, whether they continue with two
	/// underscores or three.
	/// </summary>
	public const string petition_for_probate = nameof(petition_for_probate);
	public const string petition_for_probate___drafting = nameof(petition_for_probate___drafting);
	public const string petition_for_probate___proof_of_will = nameof(petition_for_probate___proof_of_will);
	/// <summary>
	/// This value is a prefix of the next key, petition_for_probate___revisions_and_filing.
	/// </summary>
	public const string petition_for_probate___revisions = nameof(petition_for_probate___revisions);
	public const string petition_for_probate___revisions_and_filing = nameof(petition_for_probate___revisions_and_filing);
	public const string petition_for_probate__notice_to_heirs = nameof(petition_for_probate__notice_to_heirs);
	public const string preparing_the_draft_final_report = nameof(preparing_the_draft_final_report);
	public const string schedules_of_assets_and_liabilities = nameof(schedules_of_assets_and_liabilities);
	public const string subpoena_of_witnesses__mishaps = nameof(subpoena_of_witnesses__mishaps);
	public const string trust_notice___client_approval = nameof(trust_notice___client_approval);
	public const string trust_notice___preparing_the_notice = nameof(trust_notice___preparing_the_notice);
	/// <summary>
	/// As with the questionnaire and funding keys, this double-underscore trust_notice key sorts
	/// after the triple-underscore ones.
	/// </summary>
	public const string trust_notice__notice_of_the_existence_of_a_trust = nameof(trust_notice__notice_of_the_existence_of_a_trust);
}
