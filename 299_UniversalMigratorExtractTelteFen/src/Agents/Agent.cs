/*
 * Base for extraction agents: it streams rows of `TData` from the legacy database and gives
 * derived agents static helpers that turn legacy numeric ids into target ids, using a packet table
 * name as the prefix. `ConvertItem` builds a matter participant packet from a
 * `MatterParticipantBase` row. It derives the row's own id from its runtime type via `GetTable`,
 * the contact id from its kind, and the role from the role cache with a fallback. It then sets the
 * status from the row's date window and adds created/updated metadata through `WithMeta`. The
 * `Custom_` properties only hold custom object and field names.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.TelteFen.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents
{
	/// <summary>
	/// All agents in this file are a typical for <see cref="Extract"/> migration, and are loaded dynamically by the engine.
	/// <para/>
	/// For clarity and short code, Agents should not contain lengthy multilines of code - rather, this class or others have specific functions.
	/// </summary>
	internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
	{
		/// <summary>
		/// Required and init-only, so the engine must supply it when creating the agent; its getter
		/// is protected, so only derived agents and `GetItemsAsync` read it.
		/// </summary>
		public required LegacyDatabase LegacyDb { protected get; init; }
		/// <summary>
		/// Held for derived agents; the static `ConvertItem` takes the time zone as a parameter
		/// instead, so callers pass this value in themselves.
		/// </summary>
		public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

		/// <summary>
		/// Every row of `TData` comes straight from the legacy database with no filtering here; the
		/// token is passed through to the listing call.
		/// </summary>
		protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

		/// <summary>
		/// Person and Company kinds get their own table prefix; any other kind returns the bare
		/// contact table name and discards `Id`, so all such contacts map to the same string.
		/// </summary>
		protected static string GetContactId(long? Id, ContactKind ContactKind)
		{
			return ContactKind switch
			{
				ContactKind.Person => GetPersonId(Id),
				ContactKind.Company => GetCompanyId(Id),
				_ => MigrationDbContextTables.ContactPacket,
			};
		}

		/// <summary>
		/// Each `Get...Id` helper below differs only in its table prefix, so one legacy number used
		/// in two tables yields two distinct target ids.
		/// </summary>
		protected static string GetPersonId(long? Id)
		{
			return MigrationDbContextTables.PersonContactPacket.PrefixId(Id);
		}

		protected static string GetCompanyId(long? Id)
		{
			return MigrationDbContextTables.CompanyContactPacket.PrefixId(Id);
		}

		protected static string GetOfficeId(long? Id)
		{
			return MigrationDbContextTables.OfficePacket.PrefixId(Id);
		}

		protected static string GetPracticeArea1Id(long? Id)
		{
			return MigrationDbContextTables.MatterPracticeAreaPacket.PrefixId(Id);
		}

		protected static string GetPracticeArea2Id(long? Id)
		{
			return MigrationDbContextTables.MatterPracticeArea2Packet.PrefixId(Id);
		}

		protected static string GetPracticeArea3Id(long? Id)
		{
			return MigrationDbContextTables.MatterPracticeArea3Packet.PrefixId(Id);
		}

		protected static string GetStatuteOfLimitationId(long? Id)
		{
			return MigrationDbContextTables.MatterStatuteOfLimitationsPacket.PrefixId(Id);
		}

		/// <summary>
		/// Takes the first user cached under this contact id and returns that user's id; with no
		/// match it returns the contact id itself. Either way the result is an unprefixed number,
		/// unlike the other helpers. Example: contact 42 with a user 7 gives "7", and with no user
		/// gives "42". A null id with no match becomes "".
		/// </summary>
		protected static string GetUserIdByContactId(long? ContactId, UserCache_ByContactId Cache)
		{
			// Starts as the contact id so that a missing user falls back to it.
			long? Result = ContactId;

			if (Cache.ByIds[ContactId].FirstOrDefault() is User User) Result = User.Id;

			return $"{Result}";
		}

		protected static string GetCalendarEntryId(long? Id)
		{
			return MigrationDbContextTables.CalendarEntryPacket.PrefixId(Id);
		}

		protected static string GetExpenseActivityTemplateId(long? Id)
		{
			return MigrationDbContextTables.ExpenseActivityTemplatePacket.PrefixId(Id);
		}

		protected static string GetMatterStageId(long? Id)
		{
			return MigrationDbContextTables.MatterStagePacket.PrefixId(Id);
		}

		protected static string GetTimeEntryId(long? Id)
		{
			return MigrationDbContextTables.TimeEntryPacket.PrefixId(Id);
		}

		protected static string GetExpenseEntryId(long? Id)
		{
			return MigrationDbContextTables.ExpenseEntryPacket.PrefixId(Id);
		}

		protected static string GetDocumentCategoryId(long? Id)
		{
			return MigrationDbContextTables.DocumentCategoryPacket.PrefixId(Id);
		}

		protected static string GetDocumentId(long? Id)
		{
			return MigrationDbContextTables.DocumentPacket.PrefixId(Id);
		}

		protected static string GetNoteCategoryId(long? Id)
		{
			return MigrationDbContextTables.NoteCategoryPacket.PrefixId(Id);
		}

		protected static string GetMatterNoteId(long? Id)
		{
			return MigrationDbContextTables.MatterNotePacket.PrefixId(Id);
		}

		protected static string GetTaskEntryCriticalId(long? Id)
		{
			return MigrationDbContextTables.TaskEntryCriticalPacket.PrefixId(Id);
		}

		protected static string GetTaskEntryCategoryCriticalId(long? Id)
		{
			return MigrationDbContextTables.TaskEntryCategoryCriticalPacket.PrefixId(Id);
		}

		protected static string GetMatterParticipatingUserId(long? Id)
		{
			return MigrationDbContextTables.MatterParticipatingUserPacket.PrefixId(Id);
		}

		protected static string GetCommunicationSmsId(long? Id)
		{
			return MigrationDbContextTables.CommunicationSmsPacket.PrefixId(Id);
		}

		/// <summary>
		/// Maps a participant's exact runtime type to its table name. Matching uses type equality,
		/// so a subclass of a listed type falls through to the contact table default, and the order
		/// of the checks does not matter. `MatterRelatedDispursement` maps to the expense entry
		/// table, not a participating-entity table.
		/// </summary>
		protected static string GetTable(Type Input)
		{
			string Result;

			if (Input == typeof(MatterRelatedContact)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedContact;
			else if (Input == typeof(MatterRelatedCaseContactOther)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedCaseContactOther;
			else if (Input == typeof(MatterRelatedCaseStaff)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedCaseStaff;
			else if (Input == typeof(MatterRelatedCaseWitness)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedCaseWitness;
			else if (Input == typeof(MatterRelatedDefendant)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDefendant;
			else if (Input == typeof(MatterRelatedDispursement)) Result = MigrationDbContextTables.ExpenseEntryPacket;
			else if (Input == typeof(MatterRelatedPlaintiff)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedPlaintiff;
			else if (Input == typeof(MatterRelatedCoCounsel)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedCoCounsel;
			else if (Input == typeof(MatterRelatedInsuranceCompany)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedInsuranceCompany;
			else if (Input == typeof(MatterRelatedPlaintiffOther)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedPlaintiffOther;
			else if (Input == typeof(MatterRelatedDeceasedDefendant)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDeceasedDefendant;
			else if (Input == typeof(MatterRelatedDoctor)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDoctor;
			else if (Input == typeof(MatterRelatedDistributee)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedDistributee;
			else if (Input == typeof(MatterRelatedExpertContact)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedExpertContact;
			else if (Input == typeof(MatterRelatedHospital)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedHospital;
			else if (Input == typeof(MatterRelatedOtherReferral)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedOtherReferral;
			else if (Input == typeof(MatterRelatedOtherProvider)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedOtherProvider;
			else if (Input == typeof(MatterRelatedPaidAdvert)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedPaidAdvert;
			else if (Input == typeof(MatterRelatedPlaintiffAttorney)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedPlaintiffAttorney;
			else if (Input == typeof(MatterRelatedPlaintiffDead)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedPlaintiffDead;
			else if (Input == typeof(MatterRelatedContactOther)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedContactOther;
			else if (Input == typeof(MatterRelatedWitness)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedWitness;
			else if (Input == typeof(MatterRelatedCourt)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedCourt;
			else if (Input == typeof(MatterRelatedLienor)) Result = MigrationDbContextTables.MatterParticipatingEntityPacket_MatterRelatedLienor;
			else Result = MigrationDbContextTables.ContactPacket;

			// Any type not listed above ends here with the contact table name.
			return Result;
		}

		/// <summary>
		/// Prefixing by the type's table keeps ids unique across participant types. For example,
		/// plaintiff 5 and witness 5 get different ids because their prefixes differ.
		/// </summary>
		internal static string GetMatterParticipantId(Type Input, long? Id)
		{
			return GetTable(Input).PrefixId(Id);
		}

		/// <summary>
		/// Uses the object's runtime type, not the declared one, so each concrete participant class
		/// selects its own table.
		/// </summary>
		internal static string GetMatterParticipantId(MatterParticipantBase Input)
		{
			return GetMatterParticipantId(Input.GetType(), Input.Id);
		}

		/// <summary>
		/// Builds a two-item list of the cached role subject and `DefaultRole`, drops blank entries
		/// and takes the first left. Example: cached subject "Driver" gives "Driver"; a missing id
		/// or a blank subject gives `DefaultRole`.
		/// </summary>
		internal static string GetMatterParticipantRole(ParticipantRoleCache Cache, long? Id, string DefaultRole)
		{
			return new[]
			{
				Cache.ById.TryGetValue(Id)?.Subject,
				DefaultRole
			}.WhereIsNotBlank().Coalesce()!;
		}

		/// <summary>
		/// Creates one participating-entity packet per participant row. The participant's Type is
		/// always the contact table, whether the contact is a person or a company; only the Id
		/// carries that distinction. The matter id is the plain legacy number, with no prefix.
		/// Metadata is applied after the Original fields are set, and `Create` finishes the frame.
		/// </summary>
		protected static Frame<MatterParticipatingEntityPacket> ConvertItem(MatterParticipantBase Input, QueryExtractorInputContext InputContext, Target_TimeZone_Resolved TargetTimeZone, ParticipantRoleCache Roles, string DefaultRole = "")
		{
			// The packet's own id is keyed by participant type, while the participant reference
			// below is keyed by contact kind; the two use different prefixes.
			string OriginalId = GetMatterParticipantId(Input);
			string ParticipantId = GetContactId(Input.ContactId, Input.ContactKind);
			// `DefaultRole` defaults to "", so with no cached subject the role is blank unless a
			// caller passes a default.
			string RoleName = GetMatterParticipantRole(Roles, Input.ContactRoleId, DefaultRole);

			// A missing start becomes yesterday and a missing end becomes tomorrow, the nearest
			// values that still pass the strict comparisons below, so undated rows count as
			// active.
			DateTime DateFrom = Input.DateFrom ?? DateTime.Today.AddDays(-1); // note1
			DateTime DateTill = Input.DateTill ?? DateTime.Today.AddDays(+1); // note1

			// Both comparisons are strict against today's midnight. A row starting exactly at
			// today's midnight, or ending at it, is therefore sequestered. Example: a start two
			// days ago with no end gives an end of tomorrow, so the row is active. An end of
			// yesterday makes it sequestered.
			bool IsActive = DateFrom < DateTime.Today && DateTill > DateTime.Today; // entries outside their dates are "sequestered"

			// * note1 ... assume active if dates are not specified!

			return new Frame<MatterParticipatingEntityPacket>()
			{
				Original =
				{
					Status   = IsActive ? PacketStatus.Normal : PacketStatus.Sequestered,
					Id       = OriginalId,
					Matter   = { Id = $"{Input.MatterId}" },
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id   = ParticipantId,
						Role = RoleName,
					},
				},
			}
			.WithMeta<MatterParticipatingEntityPacket>(Input, TargetTimeZone)
			.Create();
		}

		#region Custom:Matter

		/// <summary>
		/// Names of the incident and vehicle custom objects. Each value is the literal text of its
		/// property name, and these are instance properties, so they are read through an agent
		/// instance.
		/// </summary>
		public string CustomObject_Matter_Incident { get; } = "CustomObject_Matter_Incident";
		public string CustomObject_Matter_Vehicle { get; } = "CustomObject_Matter_Vehicle";

		/// <summary>
		/// Incident date field names; like every name in this region, each string equals its
		/// property name.
		/// </summary>
		public string Custom_Matter_Incident_Date_1 { get; } = "Custom_Matter_Incident_Date_1";
		public string Custom_Matter_Incident_Date_2 { get; } = "Custom_Matter_Incident_Date_2";
		public string Custom_Matter_Incident_Date_3 { get; } = "Custom_Matter_Incident_Date_3";
		public string Custom_Matter_Incident_Date_4 { get; } = "Custom_Matter_Incident_Date_4";

		/// <summary>
		/// Names for the incident's free-text facts and note fields.
		/// </summary>
		public string Custom_Matter_Incident_Facts { get; } = "Custom_Matter_Incident_Facts";

		public string Custom_Matter_Incident_Note { get; } = "Custom_Matter_Incident_Note";

		/// <summary>
		/// Incident state id field names, numbered to match the dates above.
		/// </summary>
		public string Custom_Matter_Incident_StateId_1 { get; } = "Custom_Matter_Incident_StateId_1";
		public string Custom_Matter_Incident_StateId_2 { get; } = "Custom_Matter_Incident_StateId_2";
		public string Custom_Matter_Incident_StateId_3 { get; } = "Custom_Matter_Incident_StateId_3";
		public string Custom_Matter_Incident_StateId_4 { get; } = "Custom_Matter_Incident_StateId_4";

		/// <summary>
		/// Matter-level custom field names that are not part of the incident or vehicle objects.
		/// </summary>
		public string Custom_Matter_ResolutionDays { get; } = "Custom_Matter_ResolutionDays";
		public string Custom_Matter_TotalLiability { get; } = "Custom_Matter_TotalLiability";

		/// <summary>
		/// Vehicle field names; they pair with `CustomObject_Matter_Vehicle` and follow the same
		/// literal-name rule.
		/// </summary>
		public string Custom_Matter_Vehicle_BodyType { get; } = "Custom_Matter_Vehicle_BodyType";
		public string Custom_Matter_Vehicle_Color { get; } = "Custom_Matter_Vehicle_Color";
		public string Custom_Matter_Vehicle_Comments { get; } = "Custom_Matter_Vehicle_Comments";
		public string Custom_Matter_Vehicle_IsPlaintiff { get; } = "Custom_Matter_Vehicle_IsPlaintiff";
		public string Custom_Matter_Vehicle_LicenseExpDate { get; } = "Custom_Matter_Vehicle_LicenseExpDate";
		public string Custom_Matter_Vehicle_LicenseNumber { get; } = "Custom_Matter_Vehicle_LicenseNumber";
		public string Custom_Matter_Vehicle_LicenseState { get; } = "Custom_Matter_Vehicle_LicenseState";
		public string Custom_Matter_Vehicle_Make { get; } = "Custom_Matter_Vehicle_Make";
		public string Custom_Matter_Vehicle_Model { get; } = "Custom_Matter_Vehicle_Model";
		public string Custom_Matter_Vehicle_ModelYear { get; } = "Custom_Matter_Vehicle_ModelYear";
		public string Custom_Matter_Vehicle_Operator { get; } = "Custom_Matter_Vehicle_Operator";
		public string Custom_Matter_Vehicle_Owner { get; } = "Custom_Matter_Vehicle_Owner";
		public string Custom_Matter_Vehicle_Registrant { get; } = "Custom_Matter_Vehicle_Registrant";
		public string Custom_Matter_Vehicle_VIN { get; } = "Custom_Matter_Vehicle_VIN";
		#endregion
	}
}
