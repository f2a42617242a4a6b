/*
 * Turns each matter record from the injected matter query into migration packets: a matter packet,
 * one custom-field-value packet per mapped matter property, and participation packets for
 * originating or responsible users. Each packet group is gated by its own parameter flag. The user
 * loop runs regardless, and only its role selection checks the participating-user flag. Required
 * fields fall back to Fail() when null, and the matter packet keeps the serialized input as its
 * source content.
 */
using System.Threading;

using static UniversalMigrator.Common.LeanLaw.JsonHelpers;

namespace UniversalMigrator.Extract.LeanLaw.Agents;

[Implementation("{DBF45A13-C1B7-449C-A8A0-9DE79482E455}")]
internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	[ParameterFlag(nameof(Include_Matter),
		Name = nameof(Include_Matter),
		IsValueInterpretedAsEnabled = false,
		Title = "Include Matter Packet",
		Description = "")]
	public required Include_Matter Include_Matter { protected get; init; }
	[ParameterFlag(nameof(Include_MatterCustomFieldValue),
		Name = nameof(Include_MatterCustomFieldValue),
		IsValueInterpretedAsEnabled = false,
		Title = "Include Matter CustomFieldValue Packet",
		Description = "Generates packets values for Matter CustomField's from well known Matter properties.")]
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	[ParameterFlag(nameof(Include_MatterParticipatingUser),
		Name = nameof(Include_MatterParticipatingUser),
		IsValueInterpretedAsEnabled = false,
		Title = "Include Matter Participating User Packets",
		Description = "")]
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required MatterApiQuery Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		string matterId = Input.Id ?? Fail();
		// The matter packet table id is combined with the matter id in custom-field value ids and
		// parent references, so values are scoped to this matter.
		string tableId = MigrationDbContextTables.MatterPacket;
		if (Include_Matter.IsEnabled())
		{
			Frame<MatterPacket> matter = new Frame<MatterPacket>()
			{
				Original =
				{
					Status = Input.Active ? PacketStatus.Active : PacketStatus.Inactive,
					Id = matterId,
					ReferenceCode = Input.Reference ?? Fail(),
					Subject = Input.Name ?? Fail(),
					Description = Input.Description ?? Fail(),
					Date_Opened = Input.Opened,
					ClientContact = { Id = Input.Client?.Id ?? Fail() },
					PracticeArea = { Id = Input.MatterTag?.Id ?? Fail() },
					Created =
					{
						At = Input.CreatedAt,
						By = PolymorphicIds.FromUser(Input.CreatedBy.Coalesce(Array.Empty<string>()))
					}
				},
				Source = { Content = Serialize(Input) }
			}.Create();
			yield return matter;
		}
		// Six fixed mappings pair a custom field definition name with a property of Input.Custom;
		// a missing Custom or property gives null, and the value then falls back to Fail().
		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			(string CustomFieldDefinitionId, string? Value)[]? values =
			[
				(CustomFieldDefinitionPacketNames.Referral_Source, Input.Custom?.ReferralSource),
				(CustomFieldDefinitionPacketNames.Billing_Note, Input.Custom?.Instructions),
				(CustomFieldDefinitionPacketNames.OpposingParty_Name, Input.Custom?.Adverse),
				(CustomFieldDefinitionPacketNames.OpposingAttorney_Name, Input.Custom?.OpposingCounsel),
				(MatterCustomField_RelatedAdverse_Id, Input.Custom?.RelatedAdverse),
				(MatterCustomField_RelatedClients_Id, Input.Custom?.RelatedClients)
			];
			foreach ((string CustomFieldDefinitionId, string? Value) in values)
			{
				// The value id combines matter, table and definition, giving one id per definition
				// for each matter, while the definition id leaves out the matter so all matters
				// share the definition. CreateIfValid returns a nullable frame, which is yielded
				// as is.
				Frame<CustomFieldValuePacket>? matterCustomFieldValue = new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(matterId, tableId, CustomFieldDefinitionId),
						Value = Value ?? Fail(),
						Parent = PolymorphicIds.From(matterId, tableId),
						CustomFieldDefinition = { Id = Frame.AggregateId(tableId, CustomFieldDefinitionId) }
					}
				}.CreateIfValid();
				yield return matterCustomFieldValue;
			}
		}
		// EmptyIfNull lets a null Users list produce no iterations.
		foreach (MatterJsonUser? user in Input.Users.EmptyIfNull())
		{
			string userId = user.Id ?? Fail();
			List<string> types = [];
			// Originating is checked first, so a user who is both originating and primary gets
			// only the originating role; types holds at most one role and stays empty when the
			// flag is off or neither property is set.
			if (user is { Originating: true } && Include_MatterParticipatingUser.IsEnabled())
			{
				types.Add(CustomFieldDefinitionPacketNames.OriginatingAttorney);
			}
			else if (user is { Primary: true } && Include_MatterParticipatingUser.IsEnabled())
			{
				types.Add(CustomFieldDefinitionPacketNames.ResponsibleAttorney);
			}

			foreach (string type in types)
			{
				// The id is built from matter and user only, which stays distinct because each
				// user adds at most one role per matter.
				Frame<MatterParticipatingEntityPacket> participation = new Frame<MatterParticipatingEntityPacket>()
				{
					Original =
					{
						 Id = Frame.AggregateId(matterId, userId),
						 Percentage = CustomFieldDefinitionPacketNames.CompletePercentage,
						 Matter =  { Id = matterId },
						 Participant = { Type = MigrationDbContextTables.UserPacket, Id = userId, Role = type }
					}
				}.Create();
				yield return participation;
			}
		}
	}

	/// <summary>
	/// Returns the injected query itself as the item sequence.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
