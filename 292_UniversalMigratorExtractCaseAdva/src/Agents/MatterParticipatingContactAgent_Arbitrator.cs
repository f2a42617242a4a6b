/*
 * Turns each cached arbitrator row into one matter-participant frame that links the row's matter
 * to a contact in the arbitrator role. Rows come from GetItemsAsync, and ConvertItemAsync yields
 * nothing for a row when the matter participating contact include is off.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Extensions;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class MatterParticipatingContactAgent_Arbitrator : Agent<
	MatterParticipatingContact_Arbitrator, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

	public required MatterParticipatingContactCache_Arbitrator Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( MatterParticipatingContact_Arbitrator Input, QueryExtractorInputContext InputContext )
	{
		if ( Include_MatterParticipatingContact.IsEnabled() )
		{
			// A one-entry table of contact id and role; the contact id may be null.
			var Participants = new (string? ContactAggregateId, string PositionType)[] {
				(GetContactId_Arbitrator( Input.ArbitratorId ), MatterParticipatingContactAgent.POSITION_ARBITRATOR)
			};

			foreach ( var (ContactAggregateId, PositionType) in Participants )
			{
				// Built from the arbitrator position constant, the row id and the role, so each
				// row gets one id per role.
				var entityAggregateId = Frame.AggregateId( MatterParticipatingContactAgent.POSITION_ARBITRATOR, $"{Input.Id}", PositionType );

				// A null contact id falls back to the default matter-participant contact id rather
				// than leaving the participant empty.
				yield return new Frame<MatterParticipatingEntityPacket>()
				{
					Original =
					{
						Id = entityAggregateId,
						Matter = { Id = $"{Input.MatterId}" },
						Participant = {
							Type = MigrationDbContextTables.ContactPacket,
							Id = ContactAggregateId ?? MatterParticipatingContactAgent.DEFAULT_CONTACT_ID_TYPE_MATTER_PARTICIPANT,
							Role = PositionType
						}
					}
				}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Rows are read straight from the injected cache; the token is not used here.
	/// </summary>
	protected override IAsyncEnumerable<MatterParticipatingContact_Arbitrator> GetItemsAsync( CancellationToken Token )
		=> Cache;
}
