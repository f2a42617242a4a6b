namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Turns one matter into a matter, its attorneys and the values of its fixed custom fields (the
/// numbers and dates that the static data agent defines); each group has its own switch.
/// </summary>
internal class MatterAgent : Agent<Matter, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetMatterId(Input.Id);
		var Type = MigrationDbContextTables.MatterPacket;

		if (Include_Matter.IsEnabled())
		{
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.Description,
					Date_Opened = Input.Date_Opened.WithTimeZone(TargetTimeZone.Value),
					Date_Closed = Input.Date_Closed.WithTimeZone(TargetTimeZone.Value),
					// The client is the first part of the matter's client id, read by position.
					ClientContact = { Id = GetContactClientId(Input.ClientId.Item1, Input.ClientId.Item2) },
				},
				Source =
				{
					Content = SerializeToString(Input)
				}
			}.Create();
		}

		if (Include_MatterParticipatingUser.IsEnabled())
		{
			// One participant per attorney role, named as the client agent names the same roles;
			// a role without a user is left out as invalid.
			foreach (var (Role, UserId) in new (string Role, string? UserId)[]
			{
				(CustomFieldDefinitionPacketNames.OriginatingAttorney, Input.OriginatingAttorney_User_Id),
				(CustomFieldDefinitionPacketNames.ResponsibleAttorney, Input.ResponsibleAttorney_User_Id),
				(AttorneyRole_Billing, Input.BillingAttorney_User_Id),
				(AttorneyRole_Reporting, Input.ReportingAttorney_User_Id),
				(AttorneyRole_Other, Input.OtherAttorney_User_Id),
			})
			{
				yield return new Frame<MatterParticipatingEntityPacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, Role),
						Matter = { Id = Id },
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = UserId ?? "",
							Role = Role,
						},
					}
				}.CreateIfValid();
			}
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			foreach (var (Subject, Value) in new (string Subject, string? Value)[]
			{
				(CustomMatter_Phone, CustomFieldValuePacket.StringValue(Input.CustomMatter_Phone)),
				(CustomMatter_Fax, CustomFieldValuePacket.StringValue(Input.CustomMatter_Fax)),
				(CustomMatter_Phone_International, CustomFieldValuePacket.StringValue(Input.CustomMatter_Phone_International)),
				(CustomMatter_LastBilledDate, CustomFieldValuePacket.StringValue(Input.CustomMatter_LastBilledDate.WithTimeZone(TargetTimeZone.Value))),
				(CustomMatter_LastReceiptsDate, CustomFieldValuePacket.StringValue(Input.CustomMatter_LastReceiptsDate.WithTimeZone(TargetTimeZone.Value))),
				(CustomMatter_RateReviewDate, CustomFieldValuePacket.StringValue(Input.CustomMatter_RateReviewDate.WithTimeZone(TargetTimeZone.Value))),
				(CustomMatter_UnknownDate, CustomFieldValuePacket.StringValue(Input.CustomMatter_UnknownDate.WithTimeZone(TargetTimeZone.Value))),
			})
			{
				// The definition id is the matter table and the field, as the static data agent
				// builds it; a field without a value is left out as invalid.
				var DefinitionId = Frame.AggregateId(Type, Subject);

				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id = Frame.AggregateId(Id, DefinitionId),
						Value = Value ?? "",
						Parent = PolymorphicIds.From(Id, Type),
						CustomFieldDefinition = { Id = DefinitionId },
					}
				}.CreateIfValid();
			}
		}
	}
}
