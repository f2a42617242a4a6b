/*
 * Turns each cached workspace summary into matter-level records: the matter itself, its custom
 * field values, its owner as a participant, and its security entries. Items come from the cache
 * through GetItemsAsync, and ConvertItemAsync maps one summary at a time. Each kind of record is
 * produced only when its own include switch is enabled. Records stream out lazily in a fixed
 * order, and a filtered-out matter yields nothing at all.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents;

internal class MatterAgent_FromWorkspaces : Agent<WorkspaceSummaryJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterSecurity Include_MatterSecurity { protected get; init; }
	public required Filter_Ids_FromCsv<MatterPacket> Filter { protected get; init; }

	public required WorkspaceSummaryApiCache Cache { protected get; init; }

	/// <summary>
	/// The agent is active only when the base check passes and the base check run with the matter
	/// security switch also passes.
	/// </summary>
	protected override bool IsEnabled() => base.IsEnabled() && base.IsEnabledWithout([Include_MatterSecurity]);

	protected override async IAsyncEnumerable<object> ConvertItemAsync(WorkspaceSummaryJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		// The matter id is derived from the workspace id, and every packet below keys on it, so
		// the filter, parents and aggregate ids all agree.
		var matterId = AgentHelpers.GetMatterId_FromWorkspace(Input.Id);
		var matterType = MigrationDbContextTables.MatterPacket;

		// The exclusion check comes before every include block, so an excluded matter gets no
		// matter, custom field, participant or security output.
		if (Filter.IsIdExcluded(matterId)) { yield break; }

		if (Include_Matter.IsEnabled())
		{
			yield return new Frame<MatterPacket>
			{
				Original = //extracted metadata that Migrator can parse
				{
					Id = matterId,
					ReferenceCode = Input.Custom2 ?? "",
					Subject = Input.Name ?? "",
					Description = Input.Custom2_Description ?? "",

					ClientContact = { Id = Input.Custom1 ?? "" },
					
					Created = //source of truth: May not always have these at the specific type-level
					{
						At = Input.Create_Date,
						By = PolymorphicIds.FromUser(Input.Author ?? "")
					},
					Updated = //source of truth: May not always have these at the specific type-level
					{
						At = Input.Edit_Date,
						By = PolymorphicIds.FromUser(Input.Last_User ?? "")
					},
				},
				Source = //raw data
				{
					Content = AgentHelpers.Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.Create();
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Each entry pairs a type-qualified custom key with its value, and each entry becomes
			// one value packet.
			var customValues = AgentHelpers.GetCustomValues(Input);
			foreach (var (customId_ByObjectType, customValue) in customValues)
			{
				// The id joins "Custom", the key and the matter id, so the same field on two
				// matters gives two distinct ids.
				var customField = new Frame<CustomFieldValuePacket>()
				{
					Original = //extracted metadata that Migrator can parse
					{
						Id = Frame.AggregateId("Custom", $"{customId_ByObjectType}", matterId),
						Value = customValue,

						Parent = PolymorphicIds.From(matterId, matterType),
						CustomFieldDefinition = { Id = AgentHelpers.GetCustomId(customId_ByObjectType) },
					},
				}.CreateIfValid();

				// CreateIfValid can return null, and such a value is skipped rather than yielded.
				if (customField is not null) { yield return customField; }
			}
		}

		// Only the owner role is listed. The participant id is the owner converted with the same
		// user-id helper that UserAgent uses, so it can match a user packet.
		if (Include_MatterParticipatingUser.IsEnabled())
		{
			(string MatterParticipatingRoleName, string ParticipantId, string ParticipantType)[] userIds =
			[
				(CustomFieldDefinitionPacketNames.Owner, AgentHelpers.GetUserId(Input.Owner), MigrationDbContextTables.UserPacket), //Concept: Matter has 1 Owner
			];

			foreach (var (matterParticipatingRoleName, participantId, participantType) in userIds)
			{
				// The id is the matter id plus the role name, so a second entry with the same role
				// would reuse that id.
				var participating = new Frame<MatterParticipatingEntityPacket>
				{
					Original = //extracted metadata that Migrator can parse
					{
						Id = Frame.AggregateId(matterId, matterParticipatingRoleName), //Matter can only have 1 of each role type

						Matter = { Id = matterId },
						Participant =
						{
							Type = participantType,
							Id = participantId,
							Role = matterParticipatingRoleName, //it's the role entity
						},
					}
				}.CreateIfValid();

				if (participating is not null) { yield return participating; }
			}
		}

		if (Include_MatterSecurity.IsEnabled())
		{
			// Security is built by SecurityGenerator, with the workspace as the source object and
			// the matter id as the single target.
			var securityConvertItems = new SecurityGenerator //MatterSecurityPacket
			{
				ApiClient = Context.ApiClient,
				Source_Customer_Id = Context.User.Customer_Id,
				Source_Library_Id = Context.Library.Id,

				// "My" = this type (Matter), "Source" = from previous type (Workspace)
				Source_Object_Id = Input.Id,
				Source_Object_Type = Input.WsType, //Work.Properties.Profile.Editor.DLObjectType (i.e. works differently when in WSM or Document #channels)
				My_Ids = [matterId],
				My_Type = matterType,
			};

			// Generated security items are passed through one by one as they arrive.
			await foreach (var securityConvertItem in securityConvertItems.GenerateAsync().DefaultAwait())
			{
				yield return securityConvertItem;
			}
		}
	}

	protected override IAsyncEnumerable<WorkspaceSummaryJson> GetItemsAsync(CancellationToken Token)
	{
		// The cache itself serves as the item stream, and the token is not passed to it.
		return Cache;
	}
}
