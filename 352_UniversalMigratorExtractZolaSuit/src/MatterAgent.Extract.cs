/*
 * Turns each matter record from the cache into migration frames: first the outcome of fetching the
 * matter's options, then an optional matter packet, then up to three participating-user packets,
 * then the custom field values. Each group is gated by its own Include setting, and all three
 * groups share the matter id derived at the start. The options fetch is made for every matter,
 * even when every group is disabled. Its result feeds the packet description, the serialized
 * source content and the custom fields.
 */
namespace UniversalMigrator.Extract.ZolaSuite.Agents;

class MatterAgent : Agent<MatterJson, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required MatterDetailApiCache Cache { protected get; init; }

	/// <summary>
	/// Yields a mixed stream of objects rather than packets only, because the options failure (or
	/// null) is yielded alongside the frames.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, AgentContext InputContext)
	{
		var Id = GetMatterId(Input.MatterId);
		var Table = MigrationDbContextTables.MatterPacket;
		MatterOptionsJson? Options = null;
		// Holds the options failure so that the method can carry on with Options left null.
		Exception? OptionsExceptionIgnored = null;

		try
		{
			Options = await InputContext.ApiClient.Matter.GetOptionsAsync(Input.MatterId)
				.DefaultAwait();
		}
		catch (Exception ex)
		{
			ex.Ignore();
			OptionsExceptionIgnored = ex;
		}

		// Yielded before any packet, and null when the options call succeeded.
		yield return OptionsExceptionIgnored;
		if (Include_Matter.IsEnabled())
		{
			// Closed maps to Inactive, PendingClosure and OnHold map to Active, and Open or any
			// unrecognised status maps to Unknown.
			PacketStatus PacketStatus = Input.Status switch
			{
				nameof(MatterJsonStatus.Open) => PacketStatus.Unknown,
				nameof(MatterJsonStatus.Closed) => PacketStatus.Inactive,
				nameof(MatterJsonStatus.PendingClosure) => PacketStatus.Active,
				nameof(MatterJsonStatus.OnHold) => PacketStatus.Active,
				_ => PacketStatus.Unknown,
			};

			DateTimeOffset? Matter_Open_Date = Input.MatterOpenDate.Parse().AsDateTimeOffset().GetValue(default(DateTimeOffset)).OldIsNull();
			DateTimeOffset? Matter_Closed_Date = Input.MatterClosedDate.Parse().AsDateTimeOffset().GetValue(default(DateTimeOffset)).OldIsNull();

			// Both the matter record and its options, which may be null, are serialized together
			// as the packet's source content.
			var SourceContent = Serialize(new
			{
				Input,
				Options,
			});

			yield return new Frame<MatterPacket>
			{
				Original =
			{
				Status = PacketStatus,
				Id = Id,
				ReferenceCode = Input.MatterNumber ?? ApiUnknown,
				Subject = Input.MatterName ?? ApiUnknown,
				Description = Options?.Description ?? ApiUnknown,
				Date_Closed = Matter_Closed_Date,
				Date_Opened = Matter_Open_Date,
				ClientContact = { Id = $"{Input.PrimaryClientId}" },
				PracticeArea = { Id = $"{Input.PracticeAreaId}" },
			},
				Source =
			{
				Content = SourceContent,
				View_Url = GetViewUrl(Input),
			},
			}.Create();
		}

		// The attorney roles share one user-participation setting, so they are either all
		// considered or all skipped.
		var MatterParticpatingEntities = new[]
		{
			(
				IsEnabled: Include_MatterParticipatingUser.IsEnabled(),
				Value: $"{Input.BillingAttorneyId?.ZeroIsNull()}",
				Table: MigrationDbContextTables.UserPacket,
				Role: CustomFieldDefinitionPacketNames.BillingAttorney
			),
			(
				IsEnabled: Include_MatterParticipatingUser.IsEnabled(),
				Value: $"{Input.ManagingAttorneyId?.ZeroIsNull()}",
				Table: MigrationDbContextTables.UserPacket,
				Role: CustomFieldDefinitionPacketNames.ManagingAttorney
			),
			(
				IsEnabled: Include_MatterParticipatingUser.IsEnabled(),
				Value: $"{Input.OriginatingAttorneyId?.ZeroIsNull()}",
				Table: MigrationDbContextTables.UserPacket,
				Role: CustomFieldDefinitionPacketNames.OriginatingAttorney
			),
		};

		foreach (var (IsEnabled, Value, ParticipantTable, Role) in MatterParticpatingEntities)
		{
			if (IsEnabled)
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
				{
					Id = Frame.AggregateId(Id, Role),
					Matter = { Id = Id },
					Participant = { Type = ParticipantTable, Id = Value, Role = Role },
				},
				}.CreateIfValid();
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Each definition carries a list of values. Only the referral source can hold several,
			// one per CRM primary source, and none when options or the sources are null.
			var CustomFields = new[]
			{
				(Definition: CustomFieldDefinitionPacketNames.AdminFee_Description, Values: new List<string>{ CustomFieldValuePacket.StringValue(Options?.SoftCostRevenue?.SoftCostRevDesc) }),
				(Definition: CustomFieldDefinitionPacketNames.AdminFee_Rate, Values: new List<string>{ CustomFieldValuePacket.StringValue(Options?.SoftCostRevenue?.SoftCostRevPercentage) }),
				(Definition: CustomFieldDefinitionPacketNames.Billing_Note, Values: new List<string>{ CustomFieldValuePacket.StringValue(Options?.BillingNotes) }),
				(Definition: CustomFieldDefinitionPacketNames.Client_Goals, Values: new List<string>{ CustomFieldValuePacket.StringValue(Options?.ClientGoals) }),
				(Definition: CustomFieldDefinitionPacketNames.Invoice_Note, Values: new List<string>{ CustomFieldValuePacket.StringValue(Options?.InvoiceNote) }),
				(Definition: CustomFieldDefinitionPacketNames.Referral_Source, Values: (Options?.CrmPrimarySources).EmptyIfNull().Select(x => GetReferralSourceId(x.Id)).ToList()),
				(Definition: CustomFieldDefinitionPacketNames.ReferredBy, Values: new List<string>{ GetContactId(Options?.ReferralPersonIdSelected?.ContactId) }),
				(Definition: CustomFieldDefinitionPacketNames.Statute_Date, Values: new List<string>{ CustomFieldValuePacket.StringValue(Options?.StatueOfLimitationDate) }),
			};

			foreach (var (Definition, Values) in CustomFields)
			{
				foreach (var (I, Value) in Values.WithIndexes())
				{
					yield return new Frame<CustomFieldValuePacket>
					{
						Original =
					{
						Id = Frame.AggregateId(Id, Table, Definition, $"{I}"),
						DisplayOrder = I,
						Value = Value,
						Parent = PolymorphicIds.From(Id, Table),
						CustomFieldDefinition = { Id = Frame.AggregateId(Table, Definition) },
					},
					}.CreateIfValid();
				}
			}
		}
	}

	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
	{
		// The cache itself is returned as the item source, and the cancellation token is not
		// passed on to it.
		return Cache;
	}
}
