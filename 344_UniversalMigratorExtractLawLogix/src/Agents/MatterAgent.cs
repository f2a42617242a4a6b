/*
 * Converts one legacy matter row into a lazily yielded stream of packet frames: the matter itself,
 * a public and a private note, participant links to contacts and users, and a set of custom field
 * values. Each group is emitted only when its matching Include_ switch reports enabled. Every
 * child packet's Id is built from the matter's Id text, and children point back to the matter
 * through that same text, so all output for one row shares one key root.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.PacketStatus;
using static UniversalMigrator.Storage.PolymorphicIds;

namespace UniversalMigrator.Extract.LawLogix.Agents
{
	using Input = Extract.LawLogix.Legacy.Matter;

	internal class MatterAgent
		: Agent<Input, Include_Any>
	{
		/// <summary>
		/// Setters are init-only and getters protected, so these switches are fixed at construction
		/// and read only inside the agent hierarchy.
		/// </summary>
		public required Include_Matter Include_Matter { protected get; init; }
		public required Include_MatterNote Include_MatterNote { protected get; init; }
		public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
		public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
		public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
		/// <summary>
		/// Dates pass through WithTimeZone with TargetTimeZone.Value, so every timestamp produced
		/// here is expressed in the configured target zone.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(
			Input Input, QueryExtractorInputContext InputContext)
		{
			// The matter Id as text serves both as the matter packet's own Id and as the prefix
			// for every child packet's Id below.
			var Id = $"{Input.Id}";
			var ParentType = MigrationDbContextTables.MatterPacket;
			var Client_Id = $"{Input.Client_Id}";

			// IsActive maps to Active or Closed, and Updated.At is filled from DateCreated as
			// well, because the row has no separate update time here.
			if (Include_Matter.IsEnabled())
				yield return new Frame<MatterPacket>
				{
					Original =
					{
						Status = Input.IsActive ? Active : Closed,
						Id = Id,
						ReferenceCode = Input.ReferenceCode,
						Subject = Input.Subject,
						Date_Closed = Input.DateClosed.WithTimeZone(TargetTimeZone.Value),
						Date_Opened = Input.DateOpened.WithTimeZone(TargetTimeZone.Value),
						ClientContact = { Id = Client_Id },
						PracticeArea = { Id = $"{Input.CustomField_Process_Id}" },
						Created =
						{
							At = Input.DateCreated.WithTimeZone(TargetTimeZone.Value),
							By = PolymorphicIds.FromUser($"{Input.CreatedBy_UserId}"),
						},
						Updated =
						{
							At = Input.DateCreated.WithTimeZone(TargetTimeZone.Value),
						},
					},
				}.Create();

			// Each matter yields exactly two notes, taken from the Note and Note_Private columns,
			// and told apart by their tokens: their Ids are AggregateId(Id, NoteId) and
			// AggregateId(Id, PrivateNoteId).
			if (Include_MatterNote.IsEnabled())
				foreach (var (Add, Note) in new (string Add, string Note)[]
				{
					(Add: Tokens.NoteId, Input.Note),
					(Add: Tokens.PrivateNoteId, Input.Note_Private),
				})
					yield return new Frame<NotePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, Add),
							Description = TextMember.FromText(Note),
							Parent = From(Id, ParentType),
						},
					}.CreateIfValid();

			// The two switches are read once here and copied into each tuple, so the loops below
			// only test a bool per role.
			var Include_MatterParticipatingContact_Ids = Include_MatterParticipatingContact.IsEnabled();
			var Include_MatterParticipatingUser_Ids = Include_MatterParticipatingUser.IsEnabled();
			
			// Each contact role becomes one participant whose Id combines the matter Id with the
			// role token, so the five roles stay distinct within one matter; the participant
			// itself is addressed by the related client or contact Id as text.
			foreach (var (Include, Id_, Type, Role) in new (bool Include, long Id_, string Type, string? Role)[]
				{
					(Include_MatterParticipatingContact_Ids, Input.RelatedContact_Petitioner_ClientId, MigrationDbContextTables.ContactPacket, Tokens.Petitioner),
					(Include_MatterParticipatingContact_Ids, Input.RelatedContact_Sponser_ClientId, MigrationDbContextTables.ContactPacket, Tokens.Sponsor),
					(Include_MatterParticipatingContact_Ids, Input.RelatedContact_CoSponsor_ClientId, MigrationDbContextTables.ContactPacket, Tokens.CoSponsor),
					(Include_MatterParticipatingContact_Ids, Input.RelatedContact_Signor_ClientId, MigrationDbContextTables.ContactPacket, Tokens.Signor),
					(Include_MatterParticipatingContact_Ids, Input.RelatedContact_Partner_ContactId, MigrationDbContextTables.ContactPacket, Tokens.Partner),
				})
				if (Include)
					yield return new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, Role),
							Matter = { Id = Id },
							Participant =
							{
								Type = Type,
								Id = $"{Id_}",
								Role = Role,
							},
						},
					}.CreateIfValid();

			// The creating user is also recorded as originating attorney, and user roles take
			// their names from the custom field definition names instead of Tokens.
			foreach (var (Include, Id_, Type, Role) in new (bool Include, long Id_, string Type, string? Role)[]
			{
				(Include_MatterParticipatingUser_Ids, Input.ParticipatingUser_ResponsibleAttorney_UserId, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
				(Include_MatterParticipatingUser_Ids, Input.ParticipatingUser_CaseManager_UserId, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.CaseManager),
				(Include_MatterParticipatingUser_Ids, Input.CreatedBy_UserId, MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.OriginatingAttorney),
			})
				if (Include)
					yield return new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, Role),
							Matter = { Id = Id },
							Participant =
							{
								Type = Type,
								Id = $"{Id_}",
								Role = Role,
							},
						},
					}.CreateIfValid();

			if (Include_MatterCustomFieldValue.IsEnabled())
			{
				// The process value is turned into text, then combined with the
				// CustomField_Process_Id name, so the stored value is that aggregate rather than
				// the raw Id.
				var Process = CustomFieldValuePacket.StringValue(Input.CustomField_Process_Id);
				Process = Frame.AggregateId(Process, CustomField_Process_Id);

				// Empty values fall back to NoValue, except ReceiptNum, which is passed as is;
				// each value's Id is AggregateId(Id, Name, MatterPacket), while its definition Id
				// AggregateId(MatterPacket, Name) has no matter part and so is the same for every
				// matter.
				foreach (var (Name, Value) in new (string Name, string Value)[]
				{
					(Name: CustomFieldDefinitionPacketNames.External_ReferenceCode, Value: Input.ReceiptNum),
					(Name: CustomField_Process_Id, Value: Process ?? NoValue),
					(Name: CustomField_NextAnniversary, Value: CustomFieldValuePacket.StringValue(Input.CustomField_NextAnniversary) ?? NoValue),
					(Name: CustomField_ReceiptDate, Value: CustomFieldValuePacket.StringValue(Input.CustomField_ReceiptDate) ?? NoValue),
					(Name: CustomField_WelcomeSent, Value: CustomFieldValuePacket.StringValue(Input.CustomField_WelcomeSent) ?? NoValue),
					(Name: CustomField_QuestDate, Value: CustomFieldValuePacket.StringValue(Input.CustomField_QuestDate) ?? NoValue),
					(Name: CustomField_RfeReceived, Value: CustomFieldValuePacket.StringValue(Input.CustomField_RfeReceived) ?? NoValue),
					(Name: CustomField_AppFiled, Value: CustomFieldValuePacket.StringValue(Input.CustomField_AppFiled) ?? NoValue),
					(Name: CustomField_AppGranted, Value: CustomFieldValuePacket.StringValue(Input.CustomField_AppGranted) ?? NoValue),
					(Name: CustomField_FinalActionDate, Value: CustomFieldValuePacket.StringValue(Input.CustomField_FinalActionDate) ?? NoValue),
					(Name: CustomField_DocsReceived, Value: CustomFieldValuePacket.StringValue(Input.CustomField_DocsReceived) ?? NoValue),
				})
					yield return new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = Frame.AggregateId(Id, Name, MigrationDbContextTables.MatterPacket),
							Value = Value,
							Parent = From(Id, ParentType),
							CustomFieldDefinition =
							{
								Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, Name),
							},
						},
					}.CreateIfValid();
			}
		}
	}
}
