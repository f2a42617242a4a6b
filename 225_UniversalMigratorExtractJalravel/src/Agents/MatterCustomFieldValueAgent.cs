/*
 * Extracts matter custom field values from legacy custom tables. Each stored value becomes a
 * custom field value packet, and values that point to contacts, entities or users also become
 * matter participant packets. GetItemsAsync supplies the upper-cased SQL tables of matter-based
 * models. ConvertItemAsync reads each table's attribute definitions, walks its rows and, per
 * attribute, fills two parallel lists: plain string values and (type, id, role) participants. The
 * Fill helpers resolve links through the contact, party, context and many-to-many caches and
 * append to both lists, and frames are then yielded per entry, gated by the include settings.
 */
using UniversalMigrator.Extract.Jalravel.Legacy;

namespace UniversalMigrator.Extract.Jalravel.Agents;

internal class MatterCustomFieldValueAgent
	: Agent<string, Include_Any>
{
	/// <summary>
	/// These include settings decide what is yielded: value frames as a whole, and participant
	/// frames by the participant's packet type.
	/// </summary>
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

	public required DataDrivenModelCache_ByModel Cache { protected get; init; }
	public required DataDrivenModelCache_BySqlTable Models_BySqlTable { protected get; init; }
	public required UnifiedCache UnifiedCache { protected get; init; }
	public required ContactCache ContactCache { protected get; init; }
	public required ManyToManySearch ManyToManySearch { protected get; init; }
	public required PartyCache Parties { protected get; init; }
	public required ContactContextCache ContactContexts { protected get; init; }
	public required EntityContextCache EntityContexts { protected get; init; }
	public required CustomAttributeSearch CustomAttributeSearch { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(string ModelSqlTable, QueryExtractorInputContext InputContext)
	{
		var SqlModel = Models_BySqlTable.ByIds[ModelSqlTable];
		var CustomAttributesCacheEntry = UnifiedCache.ById.TryGetValue(ModelSqlTable);
		// Attributes sharing a Name collapse to the first one, so the dictionaries below hold one
		// key per name; a table without a cache entry gives an empty list.
		var Attributes = (CustomAttributesCacheEntry?.Attributes?.Values).EmptyIfNull().DistinctBy(x => x.Name).ToList();

		// The parsed class values are computed once per attribute here, so the row loop only does
		// dictionary reads.
		var UiModels = Attributes.Select(x => new KeyValuePair<UnifiedAttribute, string>(x, UiClassValues.Parse(x.UiClass))).Select(x => (x.Key, x.Value)).ToDictionary(x => x.Item1, x => x.Item2);
		var SqlModels = Attributes.Select(x => new KeyValuePair<UnifiedAttribute, string>(x, SqlClassValues.Parse(x.SqlClass))).Select(x => (x.Key, x.Value)).ToDictionary(x => x.Item1, x => x.Item2);
		var UiClassModels = Attributes.Select(x => new KeyValuePair<UnifiedAttribute, string>(x, SqlClassModels.Parse(x.UiClass))).Select(x => (x.Key, x.Value)).ToDictionary(x => x.Item1, x => x.Item2);
		var SqlClassModelValues = Attributes.Select(x => new KeyValuePair<UnifiedAttribute, string>(x, SqlClassModels.Parse(x.SqlClass))).Select(x => (x.Key, x.Value)).ToDictionary(x => x.Item1, x => x.Item2);
		// AttrTypes is built from the non-blank results of parsing the UI class and then the SQL
		// class with SqlClassModels.
		var AttrTypes = Attributes.Select(x => new KeyValuePair<UnifiedAttribute, string>(x, Coalesce(new string?[] { UiClassModels.TryGetValue(x), SqlClassModelValues.TryGetValue(x) }.WhereIsNotBlank()))).Select(x => (x.Key, x.Value)).ToDictionary(x => x.Item1, x => x.Item2);

		// This attribute's column holds the matter number of each row; First throws when no
		// attribute has the Matter SQL class, so every table needs one.
		var ClassAttribute = SqlModels.Where(x => x.Value == SqlClassValueNames.Matter).Select(x => x.Key).First();

		var TableEnum = LegacyDb.ListCustomTablesAsync(ModelSqlTable).DefaultAwait();
		await using var TableAsync = TableEnum.GetAsyncEnumerator();

		while (await TableAsync.MoveNextAsync())
		{
			var CustomTable = TableAsync.Current;

			// The matter number read from the class column becomes the matter id that parents
			// every frame produced from this row.
			var MatterNumber = CustomTable.CustomFieldValues.TryGetValue(ClassAttribute.SqlColumn).Parse().AsLong().TryGetValue();
			var MatterId = MatterNumber.GetMatterId();

			foreach (var Attribute in Attributes)
			{
				var AttrType = UiModels[Attribute];
				var SqlModel2 = SqlModels[Attribute];
				var UiClassModel = UiClassModels[Attribute];
				var SqlClassModel = SqlClassModelValues[Attribute];
				var AttrTypeModel = AttrTypes[Attribute];

				// Both lists start empty for each attribute, so the indexes used in frame ids
				// restart at zero per attribute.
				var StringValues = new List<string>();
				var ParticipantValues = new List<(string Type, string Id, string RolePrefix)>();

				var CustomFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, ModelSqlTable, Attribute.Name);
				var AttrName = Attribute.Name;
				var ColumnName = Attribute.SqlColumn;
				// RolePrefix is the first non-blank of label, name and column; with a blank label
				// and Name "Counsel" it is "Counsel".
				var RolePrefix = Coalesce(new string?[] { Attribute.Label, Attribute.Name, Attribute.SqlColumn }.WhereIsNotBlank());

				if (IsCustomFieldDefinitionKindExcluded(AttrType, SqlModel2))
					continue;

				var RawValue = CustomTable.CustomFieldValues.TryGetValue(ColumnName);

				// This branch covers columns that hold the value itself; lookup links, count kinds
				// and attributes without a column fall to the else branch.
				if (ColumnName.IsNotBlank()
					&& SqlModel2 is not SqlClassValueNames.LookupLink
					&& AttrType is not UiClassValueNames.StaticLookup
						and not UiClassValueNames.CustomFieldOptionPickerCount
						and not UiClassValueNames.GroupViewCount
						and not UiClassValueNames.PartyRoleCount
						and not UiClassValueNames.MatterGridCount)
				{
					// A null raw value adds nothing, so no frames come from this attribute for
					// this row.
					if (RawValue != null)
					{
						switch (AttrType)
						{
							case UiClassValueNames.CustomFieldOptionPicker:
								StringValues.Add(GetCustomFieldOptionId(CustomFieldDefinitionId, $"{RawValue}"));
								break;
							case UiClassValueNames.PartyRole:
								// The raw value is an aggregate link string, and only its first
								// component, Value1Id, is used as the contact id.
								if (RawValue is string PartyRoleLinkId && PartyRoleLinkId.IsNotBlank())
								{
									var AggregateLink = AggregateLinkId.Parse($"{RawValue}");
									FillValuesFromContactId(StringValues, ParticipantValues, RolePrefix, AggregateLink.Value1Id);
								}
								break;
							case UiClassValueNames.PartyRoleRadioButton:
								// Only a long raw value is treated as a contact id; any other type
								// adds nothing.
								if (RawValue is long ParticipatingPartyId)
								{
									FillValuesFromContactId(StringValues, ParticipantValues, RolePrefix, ParticipatingPartyId);
								}
								break;
							case UiClassValueNames.LookupUser:
								// The user id serves both as the stored value and as a participant
								// of the user packet type.
								var UserId = GetUserId($"{RawValue}");
								StringValues.Add(UserId);
								ParticipantValues.Add((MigrationDbContextTables.UserPacket, UserId, RolePrefix));
								break;
							case UiClassValueNames.MatterGrid:
							case UiClassValueNames.GroupView:
							case UiClassValueNames.ActivateMatter:
							case UiClassValueNames.MassInvoiceFlatFee:
							case UiClassValueNames.MassInvoiceHourly:
							// The listed kinds and any unknown kind store the raw value converted
							// to a string.
							default:
								StringValues.Add(CustomFieldValuePacket.StringValue(RawValue));
								break;
						}
					}
				}
				else
				{
					if (SqlModel2 == SqlClassValueNames.LookupLink && ColumnName.IsNotBlank())
					{
						// The column stores a link id; a non-long or non-positive value means no
						// linked rows, so the attribute is skipped.
						if (RawValue is not long MatterGridLinkId || MatterGridLinkId <= 0)
							continue;

						foreach (var (_, ManyToManyLink) in ManyToManySearch.ByLinkAttribute(MatterGridLinkId, Attribute.Name).WithIndexes())
						{
							var ChildSqlClass = SqlClassModels.Parse(ManyToManyLink.Child.SqlClassModel);
							// Each linked child is dispatched by its SQL class model; children of
							// any other class are ignored.
							switch (ChildSqlClass)
							{
								case SqlClassModelNames.Entity:
									FillValuesFromEntityId(StringValues, ParticipantValues, RolePrefix, ManyToManyLink.Child.Id);
									break;
								case SqlClassModelNames.Party:
									FillValuesFromPartyId(StringValues, ParticipantValues, RolePrefix, ManyToManyLink.Child.Id);
									break;
								case SqlClassModelNames.ContactContext:
									FillValuesFromContactContextId(StringValues, ParticipantValues, RolePrefix, ManyToManyLink.Child.Id);
									break;
							}
						}
					}
					else if (SqlModel2 != SqlClassValueNames.PartyRoleCount && SqlModel2 == SqlClassValueNames.AdvancedCustomFieldPicker)
					{
						// Advanced picker values do not live in a column; they are found by matter
						// number, attribute name and role.
						var CustomFieldValueByNameRole = CustomAttributeSearch.ByIdNameRole(MatterNumber, Attribute.Name, Attribute.Role);
						StringValues.AddRange(CustomFieldValueByNameRole.Select(x => x.Value));
					}
				}

				if (Include_MatterCustomFieldValue.IsEnabled())
				{
					// Example: two values under matter M, definition D and column C get ids built
					// from (M, D, C, "0") and (M, D, C, "1").
					foreach (var (Index, Value) in StringValues.WithIndexes())
					{
						yield return new Frame<CustomFieldValuePacket>
						{
							Original =
							{
								Id = Frame.AggregateId(MatterId, CustomFieldDefinitionId, ColumnName, $"{Index}"),
								Value = Value,
								Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
								CustomFieldDefinition = { Id = CustomFieldDefinitionId }
							}
						}.CreateIfValid();
					}
				}

				foreach (var (Index, (ParticipantType, Id, Role)) in ParticipantValues.WithIndexes())
				{
					// A participant is yielded when either the contact or the user include accepts
					// its packet type.
					if (!(Include_MatterParticipatingContact.Includes_Child(ParticipantType) || Include_MatterParticipatingUser.Includes_Child(ParticipantType)))
						continue;

					// The id has the same shape as a value frame's, but its index counts
					// participants, which the party and context helpers can make outnumber values.
					yield return new Frame<MatterParticipatingEntityPacket>
					{
						Original =
						{
							Id = Frame.AggregateId(MatterId, CustomFieldDefinitionId, ColumnName, $"{Index}"),
							Matter = { Id = MatterId },
							Participant =
							{
								Type = ParticipantType,
								Id = Id,
								Role = Role
							}
						}
					}.CreateIfValid();
				}
			}
		}
	}

	/// <summary>
	/// One entity id becomes one value and one contact participant with the unchanged role prefix.
	/// </summary>
	private void FillValuesFromEntityId(List<string> StringValues, List<(string Type, string Id, string RolePrefix)> ParticipantValues, string RolePrefix, long EntityId)
	{
		var EntityGuid = GetEntityId(EntityId);
		StringValues.Add(EntityGuid);
		ParticipantValues.Add((MigrationDbContextTables.ContactPacket, EntityGuid, RolePrefix));
	}

	private void FillValuesFromContactId(List<string> StringValues, List<(string Type, string Id, string RolePrefix)> ParticipantValues, string RolePrefix, long?
		ContactId)
	{
		// A contact missing from the cache adds nothing; otherwise every entity linked through its
		// EntityLinkId adds a value and a participant.
		var Party = ContactCache.ById.TryGetValue(ContactId);
		if (Party != null)
		{
			var ManyToManyLinks = ManyToManySearch.ByLink(Party.EntityLinkId).WithSqlClassModel<Entity>();
			foreach (var Link in ManyToManyLinks)
			{
				var EntityGuid = GetEntityId(Link.Child.Id);
				StringValues.Add(EntityGuid);
				ParticipantValues.Add((MigrationDbContextTables.ContactPacket, EntityGuid, RolePrefix));
			}
		}
	}

	/// <summary>
	/// Each entity linked to the party adds one value and one participant per distinct role; with
	/// prefix "P" and roles "A" and "B" the roles are "P,A" and "P,B".
	/// </summary>
	private void FillValuesFromPartyId(List<string> StringValues, List<(string Type, string Id, string RolePrefix)> ParticipantValues, string RolePrefix, long
		PartyId)
	{
		var PartyRow = Parties.ById.TryGetValue(PartyId);

		var RoleName = RolePrefix;

		// Roles gathered from the party's role-link contexts are de-duplicated without regard to
		// case.
		var Roles = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
		var ContactCacheEntries = ManyToManySearch.ByLink(PartyRow?.EntityParticipantRoleLinkId).WithSqlClassModel<EntityContext>();
		foreach (var ContactCacheEntry in ContactCacheEntries)
		{
			var EntityContext = EntityContexts.ById.TryGetValue(ContactCacheEntry.Child.Id);
			if (EntityContext != null)
				Roles.Add(EntityContext.Role);
		}

		// The empty placeholder makes each entity still get one participant, carrying the bare
		// prefix.
		if (Roles.IsEmpty())
			Roles.Add(String.Empty);

		var Links = ManyToManySearch.ByLink(PartyRow?.EntityLinkId);
		foreach (var Link in Links)
		{
			// Only links whose child is an entity are used; other children add nothing.
			if (Link.Child.SqlClassModel == SqlClassModelNames.Entity)
			{
				var EntityGuid = GetEntityId(Link.Child.Id);
				StringValues.Add(EntityGuid);
				foreach (var Role in Roles)
				{
					var RoleName2 = RoleName;
					if (Role.IsNotBlank())
					{
						RoleName2 += $",{Role}";
					}

					ParticipantValues.Add((MigrationDbContextTables.ContactPacket, EntityGuid, RoleName2));
				}
			}
		}
	}

	private void FillValuesFromContactContextId(List<string> StringValues, List<(string Type, string Id, string RolePrefix)> ParticipantValues,
		string RolePrefix, long ContactContextId)
	{
		var ContactContext = ContactContexts.ById.TryGetValue(ContactContextId);

		var RoleNames = new List<string>();

		var ManyToManyCacheEntries = ManyToManySearch.ByLink(ContactContext?.ContextLinkId).ToList();
		// Without context links the only role name is the bare prefix.
		if (ManyToManyCacheEntries.IsEmpty())
		{
			RoleNames.Add(RolePrefix);
		}

		foreach (var chunk in ManyToManyCacheEntries)
		{
			var EntityCacheEntry = chunk.Parent.AttributeName;
			var EntityContext = EntityContexts.ById.TryGetValue(chunk.Child.Id);
			var Role = EntityContext?.Role ?? String.Empty;
			var ContextRoleId = String.Empty;
			// Role names are built as prefix, link attribute name, role and context number:
			// "P,Attr,R,7"; without a number "P,Attr,R"; with a blank role "P,Attr".
			if (Role.IsNotBlank() && EntityContext?.Number is long ContextNumber)
				ContextRoleId = $",{ContextNumber}";
			if (Role.IsNotBlank())
			{
				RoleNames.Add($"{RolePrefix},{EntityCacheEntry},{Role}{ContextRoleId}");
			}
			else
				RoleNames.Add($"{RolePrefix},{EntityCacheEntry}");
		}

		// The contact comes from the context value's Value1Id, and each of its linked entities
		// gets one value plus a participant for every role name.
		var Contact = ContactCache.ById.TryGetValue(ContactContext?.Value?.Value1Id);
		var ManyToManyLinks = ManyToManySearch.ByLink(Contact?.EntityLinkId).WithSqlClassModel<Entity>();

		foreach (var Link in ManyToManyLinks)
		{
			var EntityGuid = GetEntityId(Link.Child.Id);
			StringValues.Add(EntityGuid);
			foreach (var RoleName in RoleNames)
				ParticipantValues.Add((MigrationDbContextTables.ContactPacket, EntityGuid, RoleName));
		}
	}

	protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
	{
		// Each distinct non-blank upper-cased SQL table of a model based on the matter base
		// becomes one item for ConvertItemAsync.
		return Cache.Values
			.Where(x => AgentExtensions.HasBase(x, DataDrivenModelNames.MatterBase, Cache))
			.Select(x => x.SqlTable?.Value?.ToUpperInvariant())
			.WhereIsNotBlank()
			.Distinct()
			.ToAsyncEnumerable();
	}
}
