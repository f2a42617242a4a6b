/*
 * Turns each matter record from the cached query into migration packets: a matter packet, one
 * packet per participating party, and custom field values for two alternate case numbers. For each
 * item it first tries to fetch a matter summary from the default API client, and the matter and
 * party packets draw on that summary. Each of the three sections runs only when its include flag
 * is enabled. The same matter id links all the packets from one item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class MatterAgent :
	Agent<MatterGetJson, Include_Any>
{
	/// <summary>
	/// These include flags switch each kind of output packet on or off, independently of the
	/// others.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; init; }

	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required MatterGetApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterGetJson Input, QueryExtractorInputContext InputContext)
	{
		// A missing id becomes an empty string, so the matter packet, its participants and its
		// custom field parents still share one id.
		var intakeResponseId = Input.Id ?? "";

		var tableName = MigrationDbContextTables.MatterPacket;
		MatterSummaryGetJson? CaseType = null;

		// When there is no default client, or the fetch fails and its exception is ignored, the
		// summary stays null and every field taken from it below is null or falls back.
		try
		{
			if (this.ApiClients.DefaultClient is { } client)
			{
				CaseType = await client.MatterSummaries.GetAsync(Input.Id!)
				                       .DefaultAwait();
			}
		}
		catch (Exception ex)
		{
			ex.Ignore();
		}

		if (Include_Matter.IsEnabled())
		{
			var LeadProjectType = CaseType?.CaseType?.Id;

			// Only a summary that is explicitly Closed gives a closed status, so a missing summary
			// counts as Active.
			var status = CaseType?.CaseStatus is MatterJsonCaseStatus.Closed
				             ? PacketStatus.Closed
				             : PacketStatus.Active;

			// Interpolating a null case number gives an empty reference code, not null.
			var referenceCode = $"{CaseType?.CaseNumber}";


			// The candidates are in order of preference: billing client, then parties marked as
			// our client, then any party. For example, with no billing client and party A flagged
			// OurClient, A's id is first.
			var searchableContactCodes = new List<string?>
			                             {
				                             Input.BillingClient?.Id,
				                             (CaseType?.Parties).EmptyIfNull()
				                                                .Where(x => x.OurClient)
				                                                .Select(x => x?.Name?.Id),
				                             (CaseType?.Parties).EmptyIfNull()
				                                                .Select(x => x?.Name?.Id),
			                             };

			// Blank candidates are removed before Coalesce reduces the list to one id, and SafeId
			// is applied to that result.
			var clientCode = SafeId(searchableContactCodes.WhereIsNotBlank()
			                                              .ToList()
			                                              .Coalesce());

			// The raw summary and input are serialized together as the packet's source content.
			var data = new { CaseType, Input };

			var contactPacket = new Frame<MatterPacket>
			                    {
				                    Original =
				                    {
					                    Status          = status,
					                    Id              = intakeResponseId,
					                    ReferenceCode   = referenceCode,
					                    Subject         = Input.CaseName.Coalesce(),
					                    Description     = Input.Synopsis.Coalesce(),
					                    Date_Closed     = Input.DateClosed,
					                    Date_Opened     = Input.DateOpened,
					                    ClientContact   = { Id = clientCode },
					                    PracticeArea    = { Id = LeadProjectType.Coalesce() },
					                    Created         =
					                    {
						                    At = CaseType?.DateCreatedUtc,
						                    By = PolymorphicIds.FromUser(Input.IntakeStaffId ?? ""),
					                    },
					                    Updated =
					                    {
						                    At = CaseType?.DateModifiedUtc,
					                    },
				                    },
				                    Source =
				                    {
					                    Content = Serialize(data),
				                    },
			                    };

			yield return contactPacket.Create();
		}


		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// Null parties and parties whose SafeId-processed id is blank are dropped, so no
			// participant packet is built for them.
			var participants = (CaseType?.Parties).EmptyIfNull()
			                        .WhereIsNotNull()
			                        .Where(x => SafeId(x.Id)
				                                    .IsNotBlank())
			                        .ToList();

			foreach (var participant in participants)
			{
				// The role joins the relationship with the client name when OurClient is set.
				// Blanks are dropped first, so an empty relationship on a client party leaves only
				// the client name.
				var cf = new List<string>
				         {
					         participant.Relationship,
					         participant.OurClient
						         ? CustomFieldDefinitionPacketNames.Client
						         : "",
				         }.WhereIsNotBlank()
				          .ToList()
				          .JoinSeparator(1);

				var contactPacket = new Frame<MatterParticipatingEntityPacket>
				                    {
					                    Original =
					                    {
						                    Id = participant.Id ?? "",

						                    Matter = { Id = intakeResponseId },

						                    Participant =
						                    {
							                    Type = MigrationDbContextTables.ContactPacket,
							                    Id = participant.Name?.Id ?? "",
							                    Role = cf,
						                    },
					                    },
				                    };

				yield return contactPacket.CreateIfValid();
			}
		}

		// The two alternate case numbers become custom field values on the matter.
		if (Include_MatterCustomFieldValue.IsEnabled())
			foreach (var (Name, Value) in new[]
			                              {
				                              ("Alternate Case Number 1",
				                               CustomFieldValuePacket.StringValue(Input.AlternateCaseNumber1)),
				                              ("Alternate Case Number 2",
				                               CustomFieldValuePacket.StringValue(Input.AlternateCaseNumber2)),
			                              })
			{
				// The value id combines matter id, table and field name, so it is distinct per
				// matter. The definition id omits the matter id, so every matter shares one
				// definition per field name.
				var customFieldValue = new Frame<CustomFieldValuePacket>
				                       {
					                       Original =
					                       {
						                       Id = Frame.AggregateId(intakeResponseId,
						                                              tableName,
						                                              Name),
						                       Value = Value,
						                       Parent = PolymorphicIds.From(intakeResponseId,
						                                                    tableName),
						                       CustomFieldDefinition = { Id = Frame.AggregateId(tableName,
						                                                                        Name) },
					                       },
				                       };

				yield return customFieldValue.CreateIfValid();
			}
	}
	/// <summary>
	/// Items are streamed directly from the injected cache query.
	/// </summary>
	protected override IAsyncEnumerable<MatterGetJson >GetItemsAsync(CancellationToken Token) => this.Cache;
}
