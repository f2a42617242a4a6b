/*
 * Turns each matter record from the source API into migration packets: the matter itself, its
 * participating users and contacts, its custom field values and its tag links. GetItemsAsync
 * supplies the records straight from the matter cache, and ConvertItemAsync turns each one into a
 * stream of frames. Each kind of output is produced only when its Include flag is enabled. Child
 * packets point back to the matter through its string id, and their own ids are built with
 * Frame.AggregateId from the matter id plus role, table or field names, so a rerun on the same
 * record gives the same ids.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

using System.Collections.Immutable;
using CYNOVIA.Clio.Http;
using UniversalMigrator;
using System.Data;
using CYNOVIA.Clio.Common;
using System.ComponentModel;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Caching.ApiItems;
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.Clio.Agents;

namespace UniversalMigrator.Extract.Clio.Agents;

/// <summary>
/// Agent for matters. The five Include switches and the cache must be supplied when the agent is
/// created, and only derived agents can read them.
/// </summary>
internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	public required Include_Matter                    Include_Matter                    { protected get; init; }
	public required Include_MatterParticipatingUser   Include_MatterParticipatingUser   { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterCustomFieldValue    Include_MatterCustomFieldValue    { protected get; init; }
	public required Include_TagRelatedMatter          Include_TagRelatedMatter          { protected get; init; }
	public required MatterApiCache                    Cache                             { protected get; init; }

	/// <summary>
	/// Output order is fixed: matter, user participants, client contacts, billing recipients,
	/// custom fields, integrated fields, tags.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext, CYNOVIA.Clio.Caching.CachedApiClient ApiClient)
	{
		// Derived ids
		var Id           = $"{Input.Id}";
		var MatterTable = MigrationDbContextTables.MatterPacket;
		// Pending matters become Archived packets. Any status not listed, including unexpected
		// ones, falls back to Active.
		var PacketStatus_Final = Input.Status switch
		{
			MatterJsonStatus.Open    => PacketStatus.Active,
			MatterJsonStatus.Closed  => PacketStatus.Closed,
			MatterJsonStatus.Pending => PacketStatus.Archived,
			_                           => PacketStatus.Active,
		};

		// A missing display number or description throws NullException, so such a matter cannot
		// produce its packet.
		if (Include_Matter.IsEnabled())
		{
			var Frame = new Frame<MatterPacket>
			{
				// Id
				Original =
				{
					Status           = PacketStatus_Final,
					Id               = Id,
					ReferenceCode    = Input.Display_Number       ?? throw new NullException(Input),
					Description      = Input.Description          ?? throw new NullException(Input),
					Date_Closed      = Input.Close_Date,
					Date_Opened      = Input.Open_Date,
					Date_Pended      = Input.Pending_Date,
					ClientContact    =
				{
					Id = $"{Input.Client?.Id}",
				},
					MatterStage =
				{
					Id = $"{Input.Matter_Stage?.Id}",
				},
					PracticeArea =
				{
					Id = $"{Input.Practice_Area?.Id}",
				},
				},

				// Source
				Source =
				{
					Content  = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();
			yield return Frame;
		}
		// Each matter yields one packet per fixed role, even when that user reference is absent;
		// these frames go through CreateIfValid rather than Create.
		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// lookups on user participants
			var ParticipantUserReferences = new[]
			{
				(Id: $"{Input.Originating_Attorney?.Id}", Table: MigrationDbContextTables.UserPacket, Role: CustomFieldDefinitionPacketNames.OriginatingAttorney),
				(Id: $"{Input.Responsible_Attorney?.Id}", Table: MigrationDbContextTables.UserPacket, Role: CustomFieldDefinitionPacketNames.ResponsibleAttorney),
				(Id: $"{Input.Responsible_Staff?.Id}", Table: MigrationDbContextTables.UserPacket, Role: CustomFieldDefinitionPacketNames.Paralegal),
			};
			foreach (var (ParticipantUserId, ParticipantUserType, Role) in ParticipantUserReferences)
			{
				// The id combines the matter id and the role, so each role gets one participant
				// row per matter.
				var Id_Final = Frame.AggregateId([Id, Role]);
				var Item = new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id               = Id_Final,
						Matter           = { Id = Id },
						Participant      =
					{
						Type = ParticipantUserType,
						Id   = ParticipantUserId,
						Role = Role,
					},
					},
				}.CreateIfValid();
				yield return Item;
			}

		}
		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// lookups on multi contact participants
			if (Input.Clients is { Length: >= 2 })
			{
				var Role = CustomFieldDefinitionPacketNames.Client;
#pragma warning disable IDE0042 // Deconstruct variable declaration
				// ToHashSet drops repeated ids; for example, clients 5, 5 and 7 give two rows.
				var ParticipantIds = Input.Clients.EmptyIfNull().Select(x => x.Id).ToHashSet();
				foreach (var ParticipantId in ParticipantIds)
				{
					// The participant id is part of the key, so each client of the same matter
					// keeps a distinct id.
					var Id_Final = Frame.AggregateId([Id, Role, $"{ParticipantId}"]);
					var Item = new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id               = Id_Final,
							Matter           = { Id = Id },
							Participant      =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id   = $"{ParticipantId}",
							Role = Role,
						},
						},
					}.Create();
					yield return Item;
				}
#pragma warning restore IDE0042 // Deconstruct variable declaration
			}

			// lookups on multi contact particpants - billing recipients
			{
				var Role = CustomFieldDefinitionPacketNames.BillingRecipient;
#pragma warning disable IDE0042 // Deconstruct variable declaration
				// Recipient may be absent; the set then holds its id value only once, whatever
				// that value is.
				var ParticipantIds = Input.Matter_Bill_Recipients.EmptyIfNull().Select(x => x.Recipient?.Id).ToHashSet();
				foreach (var ParticipantId in ParticipantIds)
				{
					var Id_Final = Frame.AggregateId([Id, Role, $"{ParticipantId}"]);
					var Item = new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id               = Id_Final,
							Matter           = { Id = Id },
							Participant      =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id   = $"{ParticipantId}",
							Role = Role,
						},
						},
					}.Create();
					yield return Item;
				}
#pragma warning restore IDE0042 // Deconstruct variable declaration
			}
		}
		if (Include_MatterCustomFieldValue.IsEnabled())
		{
#pragma warning disable IDE0042 // Deconstruct variable declaration
			// Every entry of the field-value collection needs both Id and Value; otherwise
			// NullException stops conversion of this matter.
			foreach (var CustomField in Input.Custom_Field_Values.Values)
			{
				var Frame = new Frame<CustomFieldValuePacket>()
				{
					// Id
					Original =
					{
						Id               = CustomField.Id          ?? throw new NullException(Input),
						Value            = CustomField.Value       ?? throw new NullException(Input),

						Parent           = PolymorphicIds.From(Id, MatterTable),
						CustomFieldDefinition =
					{
						Id = $"{CustomField.Custom_Field?.Id}",
					},
					},
					Source =
					{

						Content  = Serialize(CustomField),
					},
				}.WithMeta(CustomField).CreateIfValid();
				yield return Frame;
			}

			// integrated fields currently are not available the v4 API so we need to recreate them here
			{
				// Five fixed matter properties are emitted as custom field values, one per
				// definition name.
				var IntegratedCustomFields = new[]
				{
					(CustomFieldDefinitionPacketNames.ContingencyFee_Recipient, CustomFieldValuePacket.StringValue(Input.Contingency_Fee?.User?.Id)),
					(CustomFieldDefinitionPacketNames.ContingencyFee_Percentage, CustomFieldValuePacket.StringValue(Input.Contingency_Fee?.Rate)),
					(CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldValuePacket.StringValue(Input.Client_Reference)),
					(CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldValuePacket.StringValue(Input.Custom_Number)),
					(CustomFieldDefinitionPacketNames.Location, CustomFieldValuePacket.StringValue(Input.Location)),
				};
				foreach (var (CustomFieldDefinitionPacketName, CustomFieldValue) in IntegratedCustomFields)
				{
					var Item = new Frame<CustomFieldValuePacket>()
					{
						// Id
						Original =
						{
							Id               = Frame.AggregateId(Id, MatterTable, CustomFieldDefinitionPacketName),
							Value            = CustomFieldValue,

							Parent           = PolymorphicIds.From(Id, MatterTable),
							CustomFieldDefinition =
						{
							Id = Frame.AggregateId(MatterTable, CustomFieldDefinitionPacketName),
						},
						},
					}.CreateIfValid();
					yield return Item;
				}
			}
		}

		if (Include_TagRelatedMatter.IsEnabled())
		{
			// lookups on multi tag participants
			{
				var RelatedToType = MatterTable;
#pragma warning disable IDE0042 // Deconstruct variable declaration
				// Tag ids are collected into a set, so a tag listed twice yields one link.
				var RelatedTagIds = Input.Tags.EmptyIfNull().Select(x => x.Id!).ToHashSet();
				foreach (var RelatedTagId in RelatedTagIds)
				{
					var Item = new Frame<TagRelatedEntityPacket>
					{
						Original =
						{
							Id               = Frame.AggregateId(Id, RelatedToType, RelatedTagId),
							Tag              = { Id = RelatedTagId },
							RelatedTo        = PolymorphicIds.From(Id, RelatedToType),
						},
					}.CreateIfValid();
					yield return Item;
				}
#pragma warning restore IDE0042 // Deconstruct variable declaration
			}
		}
	}

	// api endpoint
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;
}
