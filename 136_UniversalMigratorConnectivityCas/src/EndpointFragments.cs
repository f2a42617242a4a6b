/*
 * Maps JSON record types to the file names they are stored under. The generic class caches one
 * name per type, while ForType looks up a fixed table of known types.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

/// <summary>
/// Value is computed once per closed type T, on first access, by the static initializer, so later
/// reads skip the lookup.
/// </summary>
public static class EndpointFragments<T>
{
	public static string Value { get; } = EndpointFragments.ForType<T>();
}

public static class EndpointFragments
{
	/// <summary>
	/// nameof yields the property's own name, so this value is "Case.CaseJson.json"; each name
	/// below follows the same pattern of a prefix, the property name and ".json".
	/// </summary>
	public static string CaseJson { get; } = $"Case.{nameof(CaseJson)}.json";
	public static string CaseDocumentFileJson { get; } = $"Case.DocumentFile.{nameof(CaseDocumentFileJson)}.json";
	/// <summary>
	/// Takes a document id, so it is computed per call and kept out of the type table; the id "42"
	/// gives "Case.DocumentFile.CaseDocumentFileVersionJson/42.json".
	/// </summary>
	public static string CaseDocumentFileVersionJson(string DocumentId) => $"Case.DocumentFile.{nameof(CaseDocumentFileVersionJson)}/{DocumentId}.json";
	public static string CaseDocumentFolderJson { get; } = $"Case.DocumentFolder.{nameof(CaseDocumentFolderJson)}.json";
	public static string CaseNoteJson { get; } = $"Case.Note.{nameof(CaseNoteJson)}.json";
	public static string CasePhotoJson { get; } = $"Case.Photo.{nameof(CasePhotoJson)}.json";
	public static string CaseTaskJson { get; } = $"Case.Task.{nameof(CaseTaskJson)}.json";
	public static string CaseWorkerJson { get; } = $"Case.Worker.{nameof(CaseWorkerJson)}.json";
	public static string ClientJson { get; } = $"Client.{nameof(ClientJson)}.json";
	public static string ClientInsuranceJson { get; } = $"Client.Insurance.{nameof(ClientInsuranceJson)}.json";
	public static string ContactJson { get; } = $"Contact.{nameof(ContactJson)}.json";
	public static string ContactTypeJson { get; } = $"Contact.{nameof(ContactTypeJson)}.json";
	public static string CostJson { get; } = $"Cost.{nameof(CostJson)}.json";
	public static string DefendantJson { get; } = $"Defendant.{nameof(DefendantJson)}.json";
	public static string DefendantTypeJson { get; } = $"Defendant.{nameof(DefendantTypeJson)}.json";
	public static string DefendantInsuranceJson { get; } = $"Defendant.Insurance.{nameof(DefendantInsuranceJson)}.json";
	public static string DocumentCategoryJson { get; } = $"Document.{nameof(DocumentCategoryJson)}.json";
	public static string ExpertWitnessTypeJson { get; } = $"ExpertWitness.{nameof(ExpertWitnessTypeJson)}.json";
	public static string FirmJson { get; } = $"Firm.{nameof(FirmJson)}.json";
	public static string HealthLienJson { get; } = $"HealthLien.{nameof(HealthLienJson)}.json";
	public static string IncidentJson { get; } = $"Incident.{nameof(IncidentJson)}.json";
	public static string InjuryJson { get; } = $"Injury.{nameof(InjuryJson)}.json";
	public static string LanguageJson { get; } = $"Language.{nameof(LanguageJson)}.json";
	public static string NoteCategoryJson { get; } = $"Note.{nameof(NoteCategoryJson)}.json";
	public static string PriorityJson { get; } = $"Priority.{nameof(PriorityJson)}.json";
	public static string ReminderJson { get; } = $"Reminder.{nameof(ReminderJson)}.json";
	public static string TreatmentCategoryJson { get; } = $"Treatment.{nameof(TreatmentCategoryJson)}.json";
	public static string YesNoMaybeJson { get; } = $"YesNoMaybe.{nameof(YesNoMaybeJson)}.json";

	public static string ForType<T>() => ForType(typeof(T));

	/// <summary>
	/// The dictionary is rebuilt on each call, and the generic cache above avoids that cost. Each
	/// key is the type of the same name, paired with the string property of that name. When the
	/// lookup gives null, the name falls back to the type's simple name plus ".json", so a type
	/// named Widget maps to "Widget.json". A type added to this table needs its property declared
	/// above as well, and a type missing from the table silently gets the fallback name instead of
	/// the prefixed one.
	/// </summary>
	public static string ForType(Type Input)
		=> new Dictionary<Type, string>
		{
			{ typeof(CaseJson), CaseJson },
			{ typeof(CaseDocumentFileJson), CaseDocumentFileJson },
			{ typeof(CaseDocumentFolderJson), CaseDocumentFolderJson },
			{ typeof(CaseNoteJson), CaseNoteJson },
			{ typeof(CasePhotoJson), CasePhotoJson },
			{ typeof(CaseTaskJson), CaseTaskJson },
			{ typeof(CaseWorkerJson), CaseWorkerJson },
			{ typeof(ClientJson), ClientJson },
			{ typeof(ClientInsuranceJson), ClientInsuranceJson },
			{ typeof(ContactJson), ContactJson },
			{ typeof(ContactTypeJson), ContactTypeJson },
			{ typeof(CostJson), CostJson },
			{ typeof(DefendantJson), DefendantJson },
			{ typeof(DefendantTypeJson), DefendantTypeJson },
			{ typeof(DefendantInsuranceJson), DefendantInsuranceJson },
			{ typeof(DocumentCategoryJson), DocumentCategoryJson },
			{ typeof(ExpertWitnessTypeJson), ExpertWitnessTypeJson },
			{ typeof(FirmJson), FirmJson },
			{ typeof(HealthLienJson), HealthLienJson },
			{ typeof(IncidentJson), IncidentJson },
			{ typeof(InjuryJson), InjuryJson },
			{ typeof(LanguageJson), LanguageJson },
			{ typeof(NoteCategoryJson), NoteCategoryJson },
			{ typeof(PriorityJson), PriorityJson },
			{ typeof(ReminderJson), ReminderJson },
			{ typeof(TreatmentCategoryJson), TreatmentCategoryJson },
			{ typeof(YesNoMaybeJson), YesNoMaybeJson },
		}.TryGetValue(Input) ?? $"{Input.Name}.json";
}
