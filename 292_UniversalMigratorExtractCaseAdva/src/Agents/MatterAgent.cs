/*
 * Turns each legacy matter into migration packets: one matter packet, one participating-user
 * packet per staff role, and custom field value packets, each group gated by its own include flag.
 * Injected caches keyed by matter ID supply the client, employer and accident data that the matter
 * packet's subject and practice area are built from. Packets are yielded lazily, in the order of
 * the three regions. Every packet is keyed by the matter's ID rendered as a string, so the parts
 * of one matter link to each other.
 */
using System.Linq;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class MatterAgent : Agent<Legacy.Matter, UniversalMigrator.Agents.Include_Any>
{
	public required UniversalMigrator.Agents.Include_Matter Include_Matter { protected get; init; }
	public required UniversalMigrator.Agents.Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required UniversalMigrator.Agents.Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required MatterParticipatingContactCache_Standard_ByMatterId Participants { protected get; init; }
	public required MatterCustomFieldValueCache_Accident_ByMatterId Accidents { protected get; init; }
	public required Contact_ClientCache Clients { protected get; init; }
	public required Contact_CompanyCache Employers { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Legacy.Matter Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
	{
		var matterId = $"{Input.Id}";
		// Names the matter table, so custom field values are tied to matters and not to another
		// table.
		var tablePacketId = MigrationDbContextTables.MatterPacket;

		#region Matter
		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_Matter))
		{
			// The client and employer can come from different participant rows, because each takes
			// the first row where that ID is set.
			var clientId = Participants.ByIds[Input.Id].Select(x => x.ClientId).Where(x => x.HasValue).FirstOrDefault();
			var employerId = Participants.ByIds[Input.Id].Select(x => x.EmployerId).Where(x => x.HasValue).FirstOrDefault();
			var accidentType = Accidents.ByIds[Input.Id].Select(x => x.Accident_Type).FirstOrDefault();

			string practiceAreaId;
			string subject;
			string clientName;
			string employerName;

			#region Populate Values
			{
				// Only workers' compensation and occupational disease map to a practice area. Any
				// other accident type, or a matter with no accident row, leaves the practice area
				// at default.
				practiceAreaId = accidentType switch
				{
					AccidentType.WorkersCompensation => PracticeArea_WorkersCompensation,
					AccidentType.OccupationalDisease => PracticeArea_OccupationalDiseases,
					_ => default!,
				};

				clientName = default!;
				// An ID with no cached contact leaves clientName at default. The name is otherwise
				// the non-blank parts joined by single spaces, e.g. "Ann" and "Lee" with a blank
				// middle name give "Ann Lee".
				var clientEntity = Clients.ById.TryGetValue(clientId, null);
				if (clientEntity is not null)
					clientName = ((string?[])[clientEntity.FirstName, clientEntity.MiddleName, clientEntity.LastName]).WhereIsNotBlank().JoinSpace();

				employerName = default!;
				var employerEntity = Employers.ById.TryGetValue(employerId, null);
				if (employerEntity is not null)
					employerName = employerEntity.FullName;

				clientName = ((string?[])[clientName, default!]).WhereIsNotBlank().Coalesce()!;
				employerName = ((string?[])[employerName, default!]).WhereIsNotBlank().Coalesce()!;
				// Gives, for example, "Ann Lee against Acme Ltd".
				subject = clientName + " against " + employerName;
			}
			#endregion Populate Values

			var packet = new Frame<MatterPacket>()
			{
				Original =
				{
					Status = Input.IsActive ? PacketStatus.Open : PacketStatus.Closed,
					Id = matterId,
					ReferenceCode = Input.ReferenceCode,
					Subject = subject,
					Date_Closed = Input.Closed_At,

					ClientContact = { Id = GetContactId_Client(clientId), },
					PracticeArea = { Id = practiceAreaId, },
				},
			};

			yield return packet.Create();
		}
		#endregion Matter

		#region MatterParticipatingEntityPacket
		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterParticipatingUser))
		{
			// Each matter yields three packets, one per role. A null user ID still reaches
			// CreateIfValid.
			foreach ((var userId, var userRole) in new (long? Id, string Role)[]
			{
				(Input.ResponsibleUserId, CustomFieldDefinitionPacketNames.ResponsibleAttorney),
				(Input.AssistantUserId, CustomFieldDefinitionPacketNames.AssistingAttorney),
				(Input.IntakeUserId, CustomFieldDefinitionPacketNames.IntakeSpecialist),
			})
			{
				var packet = new Frame<MatterParticipatingEntityPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, userRole),

						Matter = { Id = matterId },
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = $"{userId}",

							Role = userRole
						},
					},
				};

				yield return packet.CreateIfValid();
			}
		}
		#endregion MatterParticipatingEntityPacket

		#region CustomFieldValuePacket
		if (UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
		{
			foreach ((var key, var value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Location, CustomFieldValuePacket.StringValue(Input.Location)),
			})
			{
				var packet = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, tablePacketId, key),

						Value = value,

						Parent = PolymorphicIds.From(matterId, tablePacketId),
						CustomFieldDefinition = { Id = Frame.AggregateId(tablePacketId, key) },
					},
				};

				yield return packet.CreateIfValid();
			}
		}
		#endregion CustomFieldValuePacket
	}
}
