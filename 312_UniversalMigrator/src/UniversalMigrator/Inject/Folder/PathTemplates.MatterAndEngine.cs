/*
 * Resolves the path template fields for one matter by chaining lookups in in-memory id maps. The
 * matter supplies the ids of its client contact, stage and practice area, and each of those is
 * then looked up in its own map. Every field starts at a fallback value and changes only when its
 * lookup succeeds, so missing records fall back to Defaults and finally to PathTemplates.Unknown.
 * The file also maps three agent types to friendly names for output, and defines a migration
 * engine whose custom work is one phase invoking four agents.
 */
using System.Linq.Expressions;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Folder.Agents;
using UniversalMigrator.Properties;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Folder;

/// <summary>
/// Both members are static, and all lookup state lives in locals that the local functions inside
/// Create capture and overwrite in sequence.
/// </summary>
internal class MatterFieldSetFactory : FieldSetFactory
{
	/// <summary>
	/// Builds the path template fields for one matter, following its client contact, stage and
	/// practice area; anything not found takes its Defaults value (Unknown where Defaults has none).
	/// </summary>
	public static MatterFieldSet Create(PersonNameFormat PersonNameFormat, string MatterId, MatterFieldSet Defaults,
		Map_Id_To_Final<UserPacket> Users,
		Map_Id_To_Final<ContactPacket> Contacts,
		Map_Id_To_Final<MatterPacket> Matters,
		Map_Id_To_Final<MatterStagePacket> MatterStages,
		Map_Id_To_Final<PracticeAreaPacket> PracticeAreas)
	{
		// Fills any field Defaults leaves empty from MatterFieldSets.Default, so every local
		// seeded below starts from either the caller's default or Unknown.
		var defaults = Coalesce(Defaults, MatterFieldSets.Default);
		var mattersRow = defaults.Matter_Row;
		
		// Reads the stored row for MatterId from Id_To_Row and converts it through GetRow,
		// inherited from FieldSetFactory; if the id is absent, the row keeps its seeded default.
		void LoadMatters()
		{
			if (Matters.Id_To_Row.TryGetValue(MatterId, out var matterRow))
			{
				mattersRow = GetRow(matterRow);
			}
		}

		LoadMatters();

		// Seeded from defaults; TryGetMatter overwrites all four together or leaves all four
		// alone.
		var matterStatus = defaults.Matter_Status;
		var matterReferenceCode = defaults.Matter_ReferenceCode;
		var matterSubject = defaults.Matter_Subject;
		var matterDescription = defaults.Matter_Description;
			
		var contactId = defaults.Contact_Id;
		var matterStageId = defaults.MatterStage_Id;
		var practiceAreaId = defaults.PracticeArea_Id;
			
		// Must run before the contact, stage and practice area lookups, since it supplies the ids
		// they search by; if the matter is absent those ids keep their Defaults.
		void TryGetMatter()
		{
			// Id_To_Value holds the matter packet itself, separate from the row kept in Id_To_Row,
			// so the row and the matter fields can resolve independently.
			if (Matters.Id_To_Value.TryGetValue(MatterId, out var matter))
			{
				contactId = matter.ClientContact.Id;
				matterStageId = matter.MatterStage.Id;
				practiceAreaId = matter.PracticeArea.Id;
					
				matterStatus = GetStatus(matter.Status);
				matterReferenceCode = matter.ReferenceCode;
				matterSubject = matter.Subject;
				matterDescription = matter.Description;
				// Keeps the subject if it is not blank, else falls back to the description, then
				// the reference code; e.g. subject "", description "Lease review", code "M-100"
				// gives "Lease review".
				matterSubject = new[] { matterSubject, matterDescription, matterReferenceCode }.WhereIsNotBlank().Coalesce();
			}
		}
			
		// Called before any contact, stage or practice area lookup, because those search by the
		// three ids this call may replace.
		TryGetMatter();

		var contactsRow = defaults.Contact_Row;
		
		void LoadContacts()
		{
			// The contact is looked up by the id taken from the matter, so a missing matter leaves
			// all contact fields at their Defaults.
			if (Contacts.Id_To_Row.TryGetValue(contactId, out var contactRow))
			{
				contactsRow = GetRow(contactRow);
			}
		}

		LoadContacts();
			
		// Seeded from defaults; a found contact replaces status and reference code, and its name
		// is replaced according to its kind.
		var contactStatus = defaults.Contact_Status;
		var contactReferenceCode = defaults.Contact_ReferenceCode;
		var contactName = defaults.Contact_FullName;

		void TryGetContact()
		{
			if (Contacts.Id_To_Value.TryGetValue(contactId, out var contact))
			{
				contactStatus = GetStatus(contact.Status);
				contactReferenceCode = contact.ReferenceCode;
					
				// A person's name is composed from last, first and middle names with prefix and
				// suffix, rendered in the caller's PersonNameFormat; any other kind uses FullName
				// as stored.
				if (contact.Kind == ContactPacketKind.Person)
				{
					contactName = new PersonName(contact.LastName, contact.FirstName, contact.MiddleName) {Prefix = contact.Prefix, Suffix = contact.Suffix}.Format().AsString(PersonNameFormat);
				}
				else
				{
					contactName = contact.FullName;
				}
			}
		}

		TryGetContact();

		var matterStagesRow = defaults.MatterStage_Row;
		
		void LoadMatterStages()
		{
			// Keyed by the stage id taken from the matter, so without the matter this lookup
			// searches by the Defaults stage id instead.
			if (MatterStages.Id_To_Row.TryGetValue(matterStageId, out var matterStagesRowIndex))
			{
				matterStagesRow = GetRow(matterStagesRowIndex);
			}
		}

		LoadMatterStages();

		var matterStageStatus = defaults.MatterStage_Status;
		var matterStageReferenceCode = defaults.MatterStage_ReferenceCode;
		var matterStageSubject = defaults.MatterStage_Subject;
		var matterStageDescription = defaults.MatterStage_Description;
		
		void TryGetMatterStage()
		{
			if (MatterStages.Id_To_Value.TryGetValue(matterStageId, out var matterStage))
			{
				matterStageStatus = GetStatus(matterStage.Status);
				matterStageReferenceCode = matterStage.ReferenceCode;
				matterStageSubject = matterStage.Subject;
				matterStageDescription = matterStage.Description;
				// Same fallback as the matter subject: a blank stage subject is replaced by the
				// description, then by the reference code.
				matterStageSubject = new[] { matterStageSubject, matterStageDescription, matterStageReferenceCode }.WhereIsNotBlank().Coalesce();
			}
		}
			
		TryGetMatterStage();

		var practiceAreasRow = defaults.PracticeArea_Row;
		
		void LoadPracticeAreas()
		{
			// Keyed by the practice area id from the matter, following the same row-then-value
			// pattern as the stage lookup above.
			if (PracticeAreas.Id_To_Row.TryGetValue(practiceAreaId, out var practiceAreaRow))
			{
				practiceAreasRow = GetRow(practiceAreaRow);
			}
		}

		LoadPracticeAreas();

		var practiceAreaStatus = defaults.PracticeArea_Status;
		var practiceAreaReferenceCode = defaults.PracticeArea_ReferenceCode;
		var practiceAreaSubject = defaults.PracticeArea_Subject;
		var practiceAreaDescription = defaults.PracticeArea_Description;
		
		void TryGetPracticeArea()
		{
			if (PracticeAreas.Id_To_Value.TryGetValue(practiceAreaId, out var practiceArea))
			{
				practiceAreaStatus = GetStatus(practiceArea.Status);
				practiceAreaReferenceCode = practiceArea.ReferenceCode;
				practiceAreaSubject = practiceArea.Subject;
				practiceAreaDescription = practiceArea.Description;

				// Blank subjects fall back to the description, then the reference code, as for
				// matters and stages.
				practiceAreaSubject = new[] { practiceAreaSubject, practiceAreaDescription, practiceAreaReferenceCode }.WhereIsNotBlank().Coalesce();
			}
		}
			
		TryGetPracticeArea();

		var result = new MatterFieldSet
		{
			Contact_Id = contactId,
			Contact_Row = contactsRow,
			Contact_Status = contactStatus,
			Contact_ReferenceCode = contactReferenceCode,
			Contact_FullName = contactName,
			
			Matter_Id = MatterId,
			Matter_Row = mattersRow,
			Matter_Status = matterStatus,
			Matter_ReferenceCode = matterReferenceCode,
			Matter_Subject = matterSubject,
			Matter_Description = matterDescription,
				
			MatterStage_Id = matterStageId,
			MatterStage_Row = matterStagesRow,
			MatterStage_Status = matterStageStatus,
			MatterStage_ReferenceCode = matterStageReferenceCode,
			MatterStage_Subject = matterStageSubject,
			MatterStage_Description = matterStageDescription,
				
			PracticeArea_Id = practiceAreaId,
			PracticeArea_Row = practiceAreasRow,
			PracticeArea_Status = practiceAreaStatus,
			PracticeArea_ReferenceCode = practiceAreaReferenceCode,
			PracticeArea_Subject = practiceAreaSubject,
			PracticeArea_Description = practiceAreaDescription,

		};
			
		// A final field-by-field pass that takes from the caller's Defaults any value the lookups
		// left unset, such as a subject whose three candidates were all blank.
		return MatterFieldSetFactory.Coalesce(result,Defaults);
	}
		
	/// <summary>
	/// Builds a new set in which each field comes from the Coalesce extension applied to that field
	/// across Values in argument order, so earlier sets win over later ones.
	/// </summary>
	private static MatterFieldSet Coalesce(params MatterFieldSet[] Values) =>
		new()
		{
			Contact_Id = Values.Coalesce(x => x.Contact_Id),
			Contact_Row = Values.Coalesce(x => x.Contact_Row),
			Contact_Status = Values.Coalesce(x => x.Contact_Status),
			Contact_ReferenceCode = Values.Coalesce(x => x.Contact_ReferenceCode),
			Contact_FullName = Values.Coalesce(x => x.Contact_FullName),
			
			Matter_Id = Values.Coalesce(x => x.Matter_Id),
			Matter_Row = Values.Coalesce(x => x.Matter_Row),
			Matter_Status = Values.Coalesce(x => x.Matter_Status),
			Matter_ReferenceCode = Values.Coalesce(x => x.Matter_ReferenceCode),
			Matter_Subject = Values.Coalesce(x => x.Matter_Subject),
			Matter_Description = Values.Coalesce(x => x.Matter_Description),
			
			MatterStage_Id = Values.Coalesce(x => x.MatterStage_Id),
			MatterStage_Row = Values.Coalesce(x => x.MatterStage_Row),
			MatterStage_Status = Values.Coalesce(x => x.MatterStage_Status),
			MatterStage_ReferenceCode = Values.Coalesce(x => x.MatterStage_ReferenceCode),
			MatterStage_Subject = Values.Coalesce(x => x.MatterStage_Subject),
			MatterStage_Description = Values.Coalesce(x => x.MatterStage_Description),
				
			PracticeArea_Id = Values.Coalesce(x => x.PracticeArea_Id),
			PracticeArea_Row = Values.Coalesce(x => x.PracticeArea_Row),
			PracticeArea_Status = Values.Coalesce(x => x.PracticeArea_Status),
			PracticeArea_ReferenceCode = Values.Coalesce(x => x.PracticeArea_ReferenceCode),
			PracticeArea_Subject = Values.Coalesce(x => x.PracticeArea_Subject),
			PracticeArea_Description = Values.Coalesce(x => x.PracticeArea_Description),
		};
}

public static class MatterFieldSets
{
	/// <summary>
	/// Bottom of the fallback chain: every field is PathTemplates.Unknown, which is what a field
	/// shows when neither the lookups nor the caller's Defaults supply a value.
	/// </summary>
	public static MatterFieldSet Default { get; } = new()
	{
		Contact_Id = PathTemplates.Unknown,
		Contact_Row = PathTemplates.Unknown,
		Contact_Status = PathTemplates.Unknown,
		Contact_ReferenceCode = PathTemplates.Unknown,
		Contact_FullName = PathTemplates.Unknown,
		
		Matter_Id = PathTemplates.Unknown,
		Matter_Row = PathTemplates.Unknown,
		Matter_Status = PathTemplates.Unknown,
		Matter_ReferenceCode = PathTemplates.Unknown,
		Matter_Subject = PathTemplates.Unknown,
		Matter_Description = PathTemplates.Unknown,
			
		MatterStage_Id = PathTemplates.Unknown,
		MatterStage_Row = PathTemplates.Unknown,
		MatterStage_Status = PathTemplates.Unknown,
		MatterStage_ReferenceCode = PathTemplates.Unknown,
		MatterStage_Subject = PathTemplates.Unknown,
		MatterStage_Description = PathTemplates.Unknown,
			
		PracticeArea_Id = PathTemplates.Unknown,
		PracticeArea_Row = PathTemplates.Unknown,
		PracticeArea_Status = PathTemplates.Unknown,
		PracticeArea_ReferenceCode = PathTemplates.Unknown,
		PracticeArea_Subject = PathTemplates.Unknown,
		PracticeArea_Description = PathTemplates.Unknown,
	};
}

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Maps three agent types to resource strings used as their friendly names in output;
	/// ContactAgent, which the engine also invokes, has no entry here.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() =>
		new Dictionary<Type, string>()
		{
			{ typeof(DocumentFileAgent), Resources.Injector_Installer_Prepared },
			{ typeof(DocumentFolderAgent), Resources.Injector_Installer_Installed },
			{ typeof(MatterAgent), Resources.Injector_Installer_Uninstalled },
		};
}

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		// A single phase built from four agent invocations, listed as contacts, document files,
		// matters, then document folders.
		return CreatePhases
		(
			CreatePhase
			(
				InvokeAgent<ContactAgent>(),
				InvokeAgent<DocumentFileAgent>(),
				InvokeAgent<MatterAgent>(),
				InvokeAgent<DocumentFolderAgent>()
			)
		);
	}
}
