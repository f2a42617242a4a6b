/*
 * Turns one extendable record's custom field values into output packets by walking its custom
 * field view as a tree: the view, each tab, each area in a tab and each column in an area. At
 * every node it builds a context record that carries the input and all of that node's ancestors,
 * then hands it to an overridable ConvertItemAsync overload. The returned sequences are collected
 * in walk order and flattened into one. Local address areas become postal address packets. Columns
 * become custom field values, plus email, phone, web or link packets depending on their type.
 * Subclasses supply the parent type and may filter records through Includes.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.TimeMatters.Agents;

/// <summary>
/// TReader supplies the custom field view for a record's codes, and TCustomFieldRelationshipCache
/// resolves the targets of link columns; both are required init properties.
/// </summary>
internal abstract class PolymorphicCustomFieldValueAgent<TData, TOptions, TReader, TCustomFieldRelationshipCache>
	: Agent<TData, TOptions>
		where TData : ExtendableRecord
		where TOptions : class
		where TReader : CustomFieldValueReader
		where TCustomFieldRelationshipCache : CustomFieldRelationshipCache
{
	/// <summary>
	/// The result is paired with the input's Id to form the Parent of every packet this agent
	/// emits.
	/// </summary>
	protected abstract string GetParentType(TData Input);

	/// <summary>
	/// Looked up by the pair (input Id, column definition PropertyId) for link columns; a missing
	/// entry gives a null related id.
	/// </summary>
	public required TCustomFieldRelationshipCache LinkedContacts { protected get; init; }
	public required TReader ValueReader { protected get; init; }

	/// <summary>
	/// Returning false makes ConvertItemAsync return an empty sequence for the record, with not
	/// even a view-level call.
	/// </summary>
	protected virtual bool Includes(TData Input) { return true; }

	/// <summary>
	/// Collects one sequence per node in pre-order, so the output runs view, then tab, then that
	/// tab's areas, each area followed by its columns, before the next tab.
	/// </summary>
	protected override IAsyncEnumerable<object> ConvertItemAsync(TData Input, QueryExtractorInputContext InputContext)
	{
		var Results = new List<IAsyncEnumerable<object>>();

		if (this.Includes(Input))
		{
			string ParentType = this.GetParentType(Input);

			// The view and its tabs, areas and columns depend only on the record's Codes; the
			// values themselves come from CustomValuesByColumn.
			CustomFieldView View = this.ValueReader.GetView(Input.Codes);
			var ViewContext = new ViewContext
			{
				Input = Input,
				ParentType = ParentType,
				View = View,
			};

			Results.Add(this.ConvertItemAsync(ViewContext));

			foreach (TabView Tab in View.GetTabs())
			{
				var TabContext = new TabContext
				{
					Input = Input,
					ParentType = ParentType,
					View = View,
					Tab = Tab,
				};

				Results.Add(this.ConvertItemAsync(TabContext));

				foreach (AreaView Area in Tab.Areas)
				{
					var AreaContext = new AreaContext
					{
						Input = Input,
						ParentType = ParentType,
						View = View,
						Tab = Tab,
						Area = Area,
					};

					Results.Add(this.ConvertItemAsync(AreaContext));

					foreach (CustomColumnView Column in Area.GetColumns())
					{
						// The field type is computed once per column here so the column overload
						// can test it for links without recomputing it.
						string Column_FieldType = Agent<TData, TOptions>.GetFieldType(Column.DataType, Column.Definition?.LookupType);
						// String.Join writes null labels as empty segments, so tab "Home", no area
						// label and column "Email" give "Home..Email".
						string Column_Path = string.Join('.', Tab.Definition?.Label, Area.Definition?.Label, Column.Definition?.Label);
						// The raw value is keyed by the column's schema column name on the input
						// record.
						string? Column_Value = Input.CustomValuesByColumn.TryGetValue(Column.Schema.Column).Coalesce();

						var ColumnContext = new ColumnContext
						{
							Input = Input,
							ParentType = ParentType,
							View = View,
							Tab = Tab,
							Area = Area,
							Column = Column,
							Column_FieldType = Column_FieldType,
							Column_Path = Column_Path,
							Column_Value = Column_Value,
						};

						Results.Add(this.ConvertItemAsync(ColumnContext));
					}
				}
			}
		}

		// Flattening keeps the list order, so every node's packets stay grouped and ordered.
		return Results.SelectMany();
	}

	/// <summary>
	/// Emits nothing by default; subclasses override this to produce view-level output.
	/// </summary>
	protected virtual async IAsyncEnumerable<object> ConvertItemAsync(ViewContext Context)
	{
		yield break;
	}

	/// <summary>
	/// Emits nothing by default; subclasses override this to produce tab-level output.
	/// </summary>
	protected virtual async IAsyncEnumerable<object> ConvertItemAsync(TabContext Context)
	{
		yield break;
	}

	/// <summary>
	/// The two type tests are independent, so each address type the area matches adds its own
	/// sequence; any other area emits nothing.
	/// </summary>
	protected virtual IAsyncEnumerable<object> ConvertItemAsync(AreaContext Context)
	{
		var Results = new List<IAsyncEnumerable<object>>();

		if (Context.Area is InternationalAddressAreaView InternationalArea)
		{
			Results.Add(this.ConvertItemAsync(Context, InternationalArea));
		}

		if (Context.Area is LocalAddressAreaView LocalArea)
		{
			Results.Add(this.ConvertItemAsync(Context, LocalArea));
		}

		return Results.SelectMany();
	}

	/// <summary>
	/// International address areas currently produce no packets.
	/// </summary>
	protected async IAsyncEnumerable<Frame> ConvertItemAsync(AreaContext Context, InternationalAddressAreaView Area)
	{
		yield break;
	}

	protected async IAsyncEnumerable<Frame> ConvertItemAsync(AreaContext Context, LocalAddressAreaView Area)
	{
		// Aggregating the record Id with the area's definition id gives each record one stable
		// postal address id per local address area.
		string CustomFieldDefinitionId = Agent<TData, TOptions>.CustomFieldDefinitionId(Context.View, Context.Tab, Area).Coalesce();
		string Id = Frame.AggregateId(Context.Input.Id, CustomFieldDefinitionId);

		// The area label is both the subject and the source parsed for the address location; an
		// unlabeled area uses the uncategorized category.
		string Subject = Context.Area.Definition?.Label ?? Constants.Category__Uncategorized;
		AddressPacketLocation Location = AddressPacketLocations.Parse(Subject);

		string ParentId = Context.Input.Id;
		string ParentType = Context.ParentType;

		// The two street columns are passed separately to WithStreets rather than set on the
		// packet.
		var Result = PostalAddressPackets.WithStreets(
			new Frame<PostalAddressPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Subject,
					Location = Location,

					City = Context.Input.CustomValuesByColumn.TryGetValue(Area.City()?.Schema?.Column).Coalesce(),
					Region = Context.Input.CustomValuesByColumn.TryGetValue(Area.Region()?.Schema?.Column).Coalesce(),

					PostalCode = Context.Input.CustomValuesByColumn.TryGetValue(Area.PostalCode()?.Schema?.Column).Coalesce(),

					Parent = PolymorphicIds.From(ParentId, ParentType),
				},
			},
			[
				Context.Input.CustomValuesByColumn.TryGetValue(Area.Street1()?.Schema?.Column).Coalesce(),
				Context.Input.CustomValuesByColumn.TryGetValue(Area.Street2()?.Schema?.Column).Coalesce(),
			]
		)
		.CreateIfValid();

		yield return Result;
	}

	/// <summary>
	/// Hidden columns produce nothing at all. Every other column first yields a text custom field
	/// value, then typed address or link packets where they apply.
	/// </summary>
	protected virtual async IAsyncEnumerable<object> ConvertItemAsync(ColumnContext Context)
	{
		if (Context.Column.DataType == FieldDataType.Hidden)
		{
			// Skip hidden fields
			yield break;
		}

		string? TextCustomFieldDefinitionId = Agent<TData, TOptions>.TextCustomFieldDefinitionId(Context.View, Context.Tab, Context.Area, Context.Column).Coalesce();
		// This id is reused for the email, phone and web packets below, so those packets share the
		// text value's id.
		string CustomFieldValueId = Frame.AggregateId(Context.Input.Id, TextCustomFieldDefinitionId);

		string? Column_Value = Context.Column_Value;
		string? Column_Path = Context.Column_Path;

		string ParentId = Context.Input.Id;
		string ParentType = Context.ParentType;

		var CustomFieldValue = new Frame<CustomFieldValuePacket>
		{
			Original =
			{
				Id = CustomFieldValueId,
				Value = Column_Value,
				Parent = PolymorphicIds.From(ParentId, ParentType),
				CustomFieldDefinition =
				{
					Id = TextCustomFieldDefinitionId
				},
			},
		}
		.CreateIfValid();

		yield return CustomFieldValue;

		// The location is parsed from the full tab.area.column path, while the subject is only the
		// column label.
		AddressPacketLocation AddressLocation = AddressPacketLocations.Parse(Column_Path);
		string AddressSubject = Context.Column.Definition?.Label ?? Constants.Category__Uncategorized;

		if (Context.Column.DataType == FieldDataType.EmailAddress)
		{
			// Email addresses as custom field values are ALSO stored as addresses
			var EmailAddress = new Frame<EmailAddressPacket>
			{
				Original =
				{
					Id = CustomFieldValueId,
					Subject = AddressSubject,
					Location = AddressLocation,

					Value = Column_Value,
					Parent = PolymorphicIds.From(ParentId, ParentType),
				},
				// The packet's source is the frame's: the agent's context, written out.
				Source =
				{
					Content = this.SerializeToString(Context),
				},
			}
			.CreateIfValid();

			yield return EmailAddress;
		}

		if (Context.Column.DataType is FieldDataType.PhoneNumber or FieldDataType.FaxNumber)
		{
			// Phone numbers as custom field values are ALSO stored as addresses
			PhoneAddressPacketKind ColumnPath_PhoneNumberKind = Context.Column.DataType == FieldDataType.FaxNumber
				? PhoneAddressPacketKind.Fax
				: PhoneAddressPacketKind.Sms;

			PhoneAddressPacketKind PhoneAddressKind = PhoneAddressPacketKinds.Parse(Column_Path, ColumnPath_PhoneNumberKind);

			var PhoneAddress = new Frame<PhoneAddressPacket>
			{
				Original =
				{
					Id = CustomFieldValueId,
					Kind = PhoneAddressKind,
					Subject = AddressSubject,
					Location = AddressLocation,

					PhoneNumber = Column_Value,
					Parent = PolymorphicIds.From(ParentId, ParentType),
				},
				// The packet's source is the frame's: the agent's context, written out.
				Source =
				{
					Content = this.SerializeToString(Context),
				},
			}
			.CreateIfValid();

			yield return PhoneAddress;
		}

		if (Context.Column.DataType is FieldDataType.WebAddress)
		{
			// Web addresses as custom field values are ALSO stored as addresses
			var WebAddress = new Frame<WebAddressPacket>
			{
				Original =
				{
					Id = CustomFieldValueId,
					Subject = AddressSubject,
					Location = AddressLocation,

					Value = Column_Value,
					Parent = PolymorphicIds.From(ParentId, ParentType),
				},
				// The packet's source is the frame's: the agent's context, written out.
				Source =
				{
					Content = this.SerializeToString(Context),
				},
			}
			.CreateIfValid();

			yield return WebAddress;
		}

		// Link columns also yield a second value under the link definition id, whose value is the
		// related entity's id rather than the raw column text.
		if (CustomFieldDefinitionPacketKind.IsLink(Context.Column_FieldType))
		{
			string? LinkCustomFieldDefinitionId = Agent<TData, TOptions>.LinkCustomFieldDefinitionId(Context.View, Context.Tab, Context.Area, Context.Column).Coalesce();
			string LinkCustomFieldValueId = Frame.AggregateId(Context.Input.Id, LinkCustomFieldDefinitionId);

			// A missing cache entry or a null PropertyId lookup leaves RelatedEntityId null before
			// Coalesce is applied.
			string? RelatedEntityId = this.LinkedContacts.ById.TryGetValue((Context.Input.Id, Context.Column.Definition?.PropertyId), null)?.RelatedId;

			var Link = new Frame<CustomFieldValuePacket>
			{
				Original =
				{
					Id = LinkCustomFieldValueId,

					Value = RelatedEntityId.Coalesce(),
					Parent = PolymorphicIds.From(ParentId, ParentType),
					CustomFieldDefinition =
					{
						Id = LinkCustomFieldDefinitionId
					},
				},
				// The packet's source is the frame's: the agent's context, written out.
				Source =
				{
					Content = this.SerializeToString(Context),
				},
			}
			.CreateIfValid();

			yield return Link;
		}
	}

	/// <summary>
	/// Each level's context extends the previous one, so an override sees every ancestor, and the
	/// whole context is serialized into packet sources.
	/// </summary>
	protected record ViewContext : DisplayRecord
	{
		public required TData Input { get; init; }
		public required string ParentType { get; init; }
		public required CustomFieldView View { get; init; }
	}

	protected record TabContext : ViewContext
	{
		public required TabView Tab { get; init; }
	}

	protected record AreaContext : TabContext
	{
		public required AreaView Area { get; init; }
	}

	protected record ColumnContext : AreaContext
	{
		public required CustomColumnView Column { get; init; }
		public required string Column_FieldType { get; init; }
		public required string Column_Path { get; init; }
		public required string? Column_Value { get; init; }
	}
}
