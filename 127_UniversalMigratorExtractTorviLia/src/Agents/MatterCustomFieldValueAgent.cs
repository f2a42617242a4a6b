namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Turns one value of a matter's custom field into a matter custom field value. The field's type
/// says where the value stands: a date, an amount, a preset of its pick list or a text kept in the
/// text values.
/// </summary>
internal class MatterCustomFieldValueAgent : Agent<MatterCustomFieldValue, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required MatterCustomFieldTextValueCache_ByStringCodeByValueKey TextValues { protected get; init; }

	/// <summary>
	/// The text parts stored under the code and key, in display order and joined by spaces; no
	/// parts give null.
	/// </summary>
	protected string? GetText(string StringCode, long? ValueKey)
	{
		var Parts = TextValues.ByIds[(StringCode, ValueKey)].ToList();

		return Parts.Count == 0 ? null : Parts.OrderBy(x => x.DisplayOrder).Select(x => x.Value).JoinSpace();
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldValue Input, QueryExtractorInputContext InputContext)
	{
		var MatterId = GetMatterId(Input.MatterId);
		var DefinitionId = GetMatterCustomFieldDefinitionId(CustomOptionDefinitions.CustomFieldDefinitionName, Input.CustomFieldCode);

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			var Value = Input.Field_Type switch
			{
				CustomFieldKind.Date => CustomFieldValuePacket.StringValue(Input.ValueDate.WithTimeZone(TargetTimeZone.Value)),
				CustomFieldKind.Numeric => CustomFieldValuePacket.StringValue(Input.ValueAmount),
				// A pick list value is the preset of its option, as the preset agent ids it.
				CustomFieldKind.Picklist => GetMatterCustomPresetId(DefinitionId, Input.ValueLookkupFK),
				// A text stands in the text values under its code and key; without one the code
				// itself is the text.
				_ => GetText(Input.ValueLookkupFK, Input.ValueTextLookupFK) ?? Input.ValueLookkupFK,
			};

			yield return new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = Frame.AggregateId(MatterId, GetMatterCustomFieldValueId(Input.Id)),
					Value = Value ?? "",
					Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					CustomFieldDefinition = { Id = DefinitionId },
					Created =
					{
						At = Input.Created_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserIdByUsername(Input.Created_By_UserName)),
					},
					Updated =
					{
						At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value),
						By = PolymorphicIds.FromUser(GetUserIdByUsername(Input.Updated_By_UserName)),
					},
				}
			}.CreateIfValid();
		}
	}
}
