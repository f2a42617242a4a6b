/*
 * Turns each matter from the injected MatterCache into a matter packet plus up to two participant
 * packets, for the responsible and the originating attorney. Each output kind has its own include
 * switch, and all packets key on the matter's id.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FenteniaAccounting.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaAccounting.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required MatterCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync
	(
		Matter Input,
		QueryExtractorInputContext InputContext
	)
	{
		// A null legacy id becomes an empty string, and both packet kinds use this Code as their
		// key.
		var Code = Input.Id ?? "";

		// A matter with no close date is active, otherwise inactive. The practice area id is
		// turned into text to match PracticeAreaAgent's ids.
		if (Include_Matter.IsEnabled())
			yield return new Frame<MatterPacket>()
			{
				Original =
				{
					Status = Input.Closed_At is null ? PacketStatus.Active : PacketStatus.Inactive,
					Id = Code,
					ReferenceCode = Input.Code,
					Description = Input.Description,
					Date_Closed = Input.Closed_At,
					Date_Opened = Input.Opened_At,
					ClientContact = { Id = Input.ClientId },
					PracticeArea = { Id = $"{Input.PracticeAreaId}" }
				}
			}.Create();

		// Pairs a role name with a user id. A null user id becomes an empty string when the id is
		// built, and these frames use CreateIfValid.
		List<(string Role, long? ParticipantId)> Participants = new();

		if (Include_MatterParticipatingUser.IsEnabled())
			Participants.Add((CustomFieldDefinitionPacketNames.ResponsibleAttorney, Input.ResponsibleUserId));
		if (Include_MatterParticipatingUser.IsEnabled())
			Participants.Add((CustomFieldDefinitionPacketNames.OriginatingAttorney, Input.OriginatingUserId));

		// Each participant id joins the matter code with the role, so one matter gives distinct
		// ids per role.
		foreach (var (Role, ParticipantId) in Participants)
			yield return new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Code, Role),
					Matter = { Id = Code },
					Participant =
					{
						Type = MigrationDbContextTables.UserPacket,
						Id = $"{ParticipantId}",
						Role = Role
					}
				}
			}.CreateIfValid();
	}

	/// <summary>
	/// Items are read straight from the injected cache.
	/// </summary>
	protected override IAsyncEnumerable<Matter> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
