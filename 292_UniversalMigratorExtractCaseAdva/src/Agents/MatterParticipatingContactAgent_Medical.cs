/*
 * Turns each cached medical row into one matter-participant frame that links the row's matter to
 * the medical provider's contact in the doctor role. Conversion runs only while the matter
 * participating contact include is enabled; otherwise a row yields no frames.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Extensions;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents;

internal class MatterParticipatingContactAgent_Medical : Agent<
	MatterParticipatingContact_Medical, Include_Any>
{
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

	public required MatterParticipatingContactCache_Medical Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( MatterParticipatingContact_Medical Input, QueryExtractorInputContext InputContext )
	{
		if ( Include_MatterParticipatingContact.IsEnabled() )
		{
			// One entry pairing the provider's contact id, which may be null, with the doctor
			// role.
			var Participants = new (string? ContactAggregateId, string PositionType)[] {
				(GetContactId_MedicalProvider( Input.MedicalProviderId ), MatterParticipatingContactAgent.POSITION_DOCTOR)
			};

			foreach ( var (ContactAggregateId, PositionType) in Participants )
			{
				// Unlike the arbitrator agent, the first part is the literal "Medical", followed
				// by the row id and role.
				var entityAggregateId = Frame.AggregateId( "Medical", $"{Input.Id}", PositionType );

				// A missing contact id is replaced by the default matter-participant contact id.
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
	/// Items come directly from the injected cache, without using the token.
	/// </summary>
	protected override IAsyncEnumerable<MatterParticipatingContact_Medical> GetItemsAsync( CancellationToken Token )
		=> Cache;
}
