/*
 * Turns each case record from the case cache into migration packets for one matter: the matter
 * itself, its participating contacts, its participating users and its custom field values.
 * GetItemsAsync supplies the cached cases, and ConvertItemAsync yields frames for each enabled
 * Include setting in that fixed order. Every packet is keyed off the matter id taken from the case
 * id, so participants and field values point back to the same matter. Defendants are mapped to
 * contacts through the Defendants lookup, which must already hold the defendant records for those
 * ids.
 */
using System.Data;
using System.Runtime.InteropServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

internal class CaseAgent : Agent<CaseJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required CaseApiCache Cache { protected get; init; }
	/// <summary>
	/// Lookup by defendant id, used only to turn a case defendant into the contact it refers to.
	/// </summary>
	public required AsyncDictionary<string, DefendantJson, DefendantJson>.FromQuery<DefendantApiQuery> Defendants { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CaseJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		// The matter id is the case id, so the matter, participant and custom field ids of one
		// case all share the same root.
		var caseId = GetCaseId(Input.Id);
		var matterId = caseId;
		var matterPacketTypeName = MigrationDbContextTables.MatterPacket;

		if (Include_Matter.IsEnabled())
		{
			var matter = new Frame<MatterPacket>()
			{
				Original =
				{
					Id = matterId,
					Subject =
						(Input.Attributes?.CaseName) ??
						string.Empty,
					ClientContact =
					{
						Id = GetClientId(Input.Relationships?.CaseClient?.Data?.Id)
					},
					MatterStage =
					{
						Id = GetCaseStatusId(Input.Relationships?.CaseStatus?.Data?.Id)
					},
					PracticeArea =
					{
						Id = GetCaseTypeId(Input.Relationships?.CaseType?.Data?.Id)
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = this.GetViewUrl(Input),
				}
			}.WithMeta(Input).Create();

			yield return matter;
		}

		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// Each entry pairs the raw related ids with a function that maps them to contact ids
			// and the role they fill. WhereIsNotBlank runs before the transform, so a missing
			// relationship produces no participant. Distinct compares the anonymous Id and Role
			// values, so a contact repeated in the same role yields one packet.
			var relationships = new[]
			{
				new
				{
					// A single-element array whose element may be null when the case has no
					// primary contact.
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Primary_Contact?.Data?.Id }),
					Transform = (Func<string,string>)GetContactId,
					Type = CustomFieldDefinitionPacketNames.PrimaryPointOfContact
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray((Input.Relationships?.Case_Defendants?.Data ?? []).Select(x => x.Id).ToArray()),
					Transform = (Func<string,string>)(x => GetContactId(Defendants.ById.GetValueOrDefault(x)?.Relationships?.Contact?.Data?.Id)),
					Type = CustomFieldDefinitionPacketNames.Defendant
				},
			}
			.SelectMany(x => x.Assignee.WhereIsNotBlank().Select(y => new { Id = x.Transform(y), Role = x.Type }))
			.Distinct()
			.ToList();

			foreach (var role in relationships)
			{
				// The id combines matter, role and participant, so one contact may appear in
				// several roles but only once per role.
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, role.Role, role.Id),
						Matter = { Id = matterId },
						Participant =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = role.Id,
							Role = role.Role,
						}
					},
				}.CreateIfValid();
			}
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// Same pattern as the contact block, one entry per user relationship, all mapped
			// through GetCaseWorkerId. Litigation_Assistant and Litigation_Attorney both use the
			// LitigationAttorney role, so Distinct merges them when one worker fills both.
			var relationships = new[]
			{
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.IntakeWorker?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.IntakeSpecialist
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Case_Assistant?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.CaseAssistant
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Case_Manager?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.CaseManager
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Lead_Attorney?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.ResponsibleAttorney
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Lien_Negotiator?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.LienNegotiator
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Litigation_Assistant?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.LitigationAttorney
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Litigation_Attorney?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.LitigationAttorney
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Supervising_Attorney?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.SupervisingAttorney
				},
				new
				{
					Assignee = ImmutableCollectionsMarshal.AsImmutableArray(new [] { Input.Relationships?.Accountant?.Data?.Id }),
					Transform = (Func<string,string>)GetCaseWorkerId,
					Type = CustomFieldDefinitionPacketNames.Accountant}
			}
			.SelectMany(x => x.Assignee.WhereIsNotBlank().Select(y => new { Id = x.Transform(y), Role = x.Type }))
			.Distinct()
			.ToList();

			foreach (var role in relationships)
			{
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, role.Role, role.Id),
						Matter = { Id = matterId },
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = role.Id,
							Role = role.Role,
						}
					},
				}.CreateIfValid();
			}
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Date attributes go through CustomFieldValuePacket.StringValue, while caption and
			// case number are passed as plain strings.
			var customFields = new[]
			{
				(CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldValuePacket.StringValue(Input.Attributes?.DoI)),
				(CustomFieldDefinitionPacketNames.Statute_Date, CustomFieldValuePacket.StringValue(Input.Attributes?.StatuteDate)),
				(CustomFieldDefinitionPacketNames.CourtCase_Caption, Input.Attributes?.Court_Case_Name),
				(CustomFieldDefinitionPacketNames.CourtCase_Number, Input.Attributes?.Court_Case_Number),
			};

			foreach (var x in customFields)
			{
				// The id from matter and field name gives one value per field per matter. A null
				// value becomes an empty string, so a frame is built for every one of the four
				// fields, whether or not the case has that attribute.
				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, x.Item1),
						Value = x.Item2 ?? string.Empty,
						Parent = PolymorphicIds.From(matterId, matterPacketTypeName),
						CustomFieldDefinition =
						{
							Id = GetStaticCustomFieldDefinitionId(matterPacketTypeName, x.Item1)
						}
					},
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// The cache is returned directly as the input stream for ConvertItemAsync.
	/// </summary>
	protected override IAsyncEnumerable<CaseJson> GetItemsAsync(CancellationToken Token) => Cache;
}
