/*
 * Turns each cached Keap opportunity into up to five packets: the matter, its responsible-user
 * participation, and, when the next-action notes are not blank, a task entry plus its
 * assigned-user and related-matter links. Each packet kind is gated separately by its own Include
 * flag through FlagOptions.IsEnabled, so any subset can be produced. All task packets share one id
 * derived from the matter id, which ties the links to their task entry and the task to its matter.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Keap;
using UniversalMigrator.Storage;

using static System.StringExtensions_NullAndEmpty;

namespace UniversalMigrator.Extract.Keap.Agents;

/// <inheritdoc/>
internal class MatterAgent : Agent<OpportunityJson,
	Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required Include_TaskEntry Include_TaskEntry { protected get; init; }
	public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }
	public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }
	public required global::UniversalMigrator.Common.Keap.Agents.JsonCache<OpportunityJson> Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(OpportunityJson Input,
		QueryExtractorInputContext InputContext)
	{
		var matter_id			= $"{Input.Id}";
		// Empty string when User is null; reused as both the matter participant and the task
		// assignee.
		var matter_responisble	= $"{Input.User?.Id}";

		if (FlagOptions.IsEnabled(Include_Matter, false))
		{
			var	frame	= new Frame<MatterPacket>();

			frame.Original.Id			= matter_id;
			frame.Original.Subject		= Input.Opportunity_Title ?? Default.NullValue;
			frame.Original.Description	= Input.Opportunity_Notes ?? Default.NullValue;

			frame.Original.ClientContact.Id		= GetContactId(Input.Contact?.Id);
			frame.Original.MatterStage.Id			= $"{Input.Stage?.Id}";

			frame.Source.Content = Serialize(Input);

			yield return FrameExtensions.Create<MatterPacket>(frame);
		}

		if (FlagOptions.IsEnabled(Include_MatterParticipatingUser, false))
		{
			var	frame	= new Frame<MatterParticipatingEntityPacket>();

			// The participation record reuses the matter id as its own id.
			frame.Original.Id = matter_id;

			frame.Original.Matter.Id				= matter_id;
			frame.Original.Participant.Type			= MigrationDbContextTables.UserPacket;
			frame.Original.Participant.Id			= matter_responisble;
			frame.Original.Participant.Role			= CustomFieldDefinitionPacketNames.ResponsibleAttorney;

			// Uses CreateIfValid rather than Create, as do both task link packets below.
			yield return FrameExtensions.CreateIfValid<MatterParticipatingEntityPacket>(frame);
		}

		// Table of (stage, notes) pairs with a single entry today; each added pair would yield its
		// own task entry and links per matter.
		foreach ((string Stage, string? Notes) in new (string Stage, string? Notes)[]
			{
				(Static.NextActionTaskEntry, Input.Next_Action_Notes)
			}
		)
		{
			// Combining the matter id with the stage name gives each stage a distinct id, shared
			// by the task entry and its two link packets.
			var	task_entry_id	= Frame.AggregateId(matter_id, Stage);

			// Blank or null notes skip all three task packets, even if their flags are enabled.
			if (Notes.IsNotBlank())
			{
				if (FlagOptions.IsEnabled(Include_TaskEntry, false))
				{
					var	frame	= new Frame<TaskEntryPacket>();

					frame.Original.Id			= task_entry_id;
					frame.Original.Stage		= TaskEntryPacketStage.Incomplete;
					frame.Original.Description	= TextMember.FromText(Notes);

					yield return FrameExtensions.Create<TaskEntryPacket>(frame);
				}

				if (FlagOptions.IsEnabled(Include_TaskEntryAssignedToUser, false))
				{
					var	frame	= new Frame<TaskEntryAssignedToEntityPacket>();

					frame.Original.Id				= task_entry_id;
					frame.Original.TaskEntry.Id		= task_entry_id;
					frame.Original.AssignedTo		= PolymorphicIds.FromUser(matter_responisble);

					yield return FrameExtensions.CreateIfValid<TaskEntryAssignedToEntityPacket>(frame);
				}

				if (FlagOptions.IsEnabled(Include_TaskEntryRelatedMatter, false))
				{
					var	frame	= new Frame<TaskEntryRelatedEntityPacket>();

					frame.Original.Id						= task_entry_id;
					frame.Original.TaskEntry.Id				= task_entry_id;
					// Links back to the same matter id emitted above, typed as a matter packet.
					frame.Original.RelatedTo				= PolymorphicIds.From(matter_id, MigrationDbContextTables.MatterPacket);

					yield return FrameExtensions.CreateIfValid<TaskEntryRelatedEntityPacket>(frame);
				}
			}
		}
	}

	/// <inheritdoc/>
	protected override IAsyncEnumerable<OpportunityJson> GetItemsAsync(CancellationToken Token) => Cache;
}
