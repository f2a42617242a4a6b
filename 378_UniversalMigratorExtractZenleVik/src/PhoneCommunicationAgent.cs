/*
 * Turns each phone-call record from the injected query into migration frames: the communication
 * itself, a link to its matter, user and contact participants, and a raw phone-number participant.
 * Each frame is gated by its own include setting. All frames point back to one communication id
 * derived from the record's id. Caller and callee roles are fixed once per call and shared by
 * every participant frame.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

class PhoneCommunicationAgent : Agent<PhoneCommunicationJson, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required PhoneCommunicationApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		PhoneCommunicationJson Input,
		QueryExtractorInputContext InputContext
	)
	{
		string Id = GetPhoneCommunicationId(Input.Id);

		CommunicationParticipatingPacketRole Caller = CommunicationParticipatingPacketRole.From;
		CommunicationParticipatingPacketRole Callee = CommunicationParticipatingPacketRole.To;

		// By default the user is From and the contact is To; for an incoming call the swap makes
		// the contact From and the user To.
		if (Input.Call_Type == PhoneCommunicationType.Incoming)
			(Callee, Caller) = (Caller, Callee);

		if (Include_Communication.IsEnabled())
			yield return new Frame<CommunicationPacket>()
			{
				Original = {
					Id = Id,
					Kind = CommunicationPacketKind.PhoneCall,
					Body = { Text = Input.Message.Coalesce() },
					Date = { From = Input.Called_At },
				},

				Source = {
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();

		// The matter id passes through WhereIsNotBlank before being typed as a matter id, so a
		// call without a case gives no non-blank id, and CreateIfValid then decides whether
		// anything is emitted.
		if (Include_CommunicationRelatedMatter.IsEnabled())
			yield return new Frame<CommunicationRelatedEntityPacket>()
			{
				Original = {
					Id = Id,
					Communication = { Id = Id },
					RelatedTo = PolymorphicIds.From(new[] { GetMatterId(Input.Case?.Id) }.WhereIsNotBlank().Coalesce(), MigrationDbContextTables.MatterPacket),
				}
			}.CreateIfValid();

		(bool Enabled, string? ParticipantId, string Type, CommunicationParticipatingPacketRole Role)[] ParticipatingEntities = [
			(Include_CommunicationParticipatingUser.IsEnabled(), GetUserId(Input.Call_For?.Id), MigrationDbContextTables.UserPacket, Caller),
			(Include_CommunicationParticipatingContact.IsEnabled(), GetLeadPersonCompanyId(Input.Client?.Id), MigrationDbContextTables.ContactPacket, Callee),
		];

		// Each participant frame's id joins the communication id with the participant's table
		// name, so the user and contact of one call get distinct ids.
		foreach ((bool Enabled, string? ParticipantId, string Type, CommunicationParticipatingPacketRole Role) in ParticipatingEntities)
			if (Enabled)
				yield return new Frame<CommunicationParticipatingEntityPacket>()
				{
					Original = {
						Id = Frame.AggregateId(Id, Type),
						Role = Role,
						Communication = { Id = Id },
						Participant = {
							Type = Type,
							Id = ParticipantId,
						},
					}
				}.CreateIfValid();

		// The phone-number participant is emitted only when the call has no client id, and it
		// takes the callee role.
		if (Include_CommunicationParticipatingPhoneNumber.IsEnabled() && Input.Client?.Id == null)
			yield return new Frame<CommunicationParticipatingPhoneNumberPacket>()
			{
				Original = {
					Id = Id,
					Role = Callee,
					Communication = { Id = Id },
					Participant = {
						PhoneNumber = Input.Caller_Phone_Number.Coalesce(),
						Name = Input.Caller_Name.Coalesce()
					},
				}
			}.CreateIfValid();
	}

	/// <summary>
	/// The query object itself is the item stream, and the token is not passed on.
	/// </summary>
	protected override IAsyncEnumerable<PhoneCommunicationJson> GetItemsAsync(CancellationToken Token)
		=> Cache;
}
