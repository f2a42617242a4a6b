/*
 * Turns a schema description and its records into migration frames: one custom field definition
 * per field and kind, preset items for picklist-style fields, and per-record field values.
 * GetFieldType maps each field's JSON type to zero or more kind strings. Definitions, presets and
 * values all pass that same kind into GetCustomFieldId, which is what ties a value or preset back
 * to its definition. Subclasses supply the parent id and parent type, and may override field
 * filtering and the reference code, subject and description texts.
 */
using System.Collections.Immutable;
using System.Reflection;
using System.Text.Json;
using App.Resources;
using UniversalMigrator.Common.SalesForceBase.Caching;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.SalesForceBase.Agents;

/// <summary>
/// Generic reader for records deserialized as TJson; TJson's own properties decide which schema
/// fields are excluded from custom-field handling.
/// </summary>
public abstract class SchemaReader<TJson> : SchemaReader
{
	protected abstract string GetParentId(TJson Input);

	protected abstract string GetParentType(SchemaJson Input);

	/// <summary>
	/// Default reference code is the field's API name; overrides receive the resolved kind, so they
	/// can vary it per kind for multi-kind reference fields.
	/// </summary>
	protected virtual string GetFieldReferenceCode(TableNameResolverBase TableNames, SchemaJson Schema, FieldJson Field, string FieldType) 
	{
		return Field.Name;
	}

	protected virtual string GetFieldSubject(TableNameResolverBase TableNames, SchemaJson Schema, FieldJson Field, string FieldType)
	{
		return Field.Label;
	}

	protected virtual string GetFieldDescription(TableNameResolverBase TableNames, SchemaJson Schema, FieldJson Field, string FieldType)
	{
		return Field.InlineHelpText;
	}

	protected SchemaReader() 
	{
		// Property names are compared case-insensitively, so a schema field "name" matches a TJson
		// property "Name".
		MappedProperties = typeof(TJson)
			.GetProperties().ToImmutableDictionary(x => x.Name, x => x, StringComparer.InvariantCultureIgnoreCase);
	}

	protected ImmutableDictionary<string, PropertyInfo> MappedProperties { get; }

	/// <summary>
	/// Rejects a field whose name matches any TJson property; a field with a null name is always
	/// allowed.
	/// </summary>
	protected virtual bool IsFieldAllowed(ImmutableDictionary<string, PropertyInfo> MappedProperties, FieldJson Field) 
	{
		var Allowed = true;
		if (Field.Name is { } Name && MappedProperties.ContainsKey(Name))
		{
			Allowed = false;
		}
		return Allowed;
	}

	/// <summary>
	/// Applies the overridable GetCustomFieldFields selection first, then IsFieldAllowed, so both
	/// hooks narrow the same field set.
	/// </summary>
	protected IEnumerable<FieldJson> GetAllowedCustomFieldFields(IEnumerable<FieldJson> AllFields) 
	{
		return GetCustomFieldFields(AllFields).Where(x => IsFieldAllowed(MappedProperties, x));
	}

	/// <summary>
	/// Emits one definition frame per allowed field and kind. A reference field pointing at three
	/// tables that all resolve gives three definitions; a field whose type GetFieldType does not
	/// map gives none.
	/// </summary>
	public override IEnumerable<Frame<CustomFieldDefinitionPacket>> GetCustomFieldDefinition(TableApiCacheBase Tables, TableNameResolverBase TableNames, SchemaJson Schema)
	{
		var Fields = GetAllowedCustomFieldFields(Schema.Fields.Values).ToList();
		foreach (var Field in Fields) {
			var ParentType = GetParentType(Schema);
			var Types = GetFieldType(Tables, TableNames, Schema, Field).ToList();

			foreach (var Type in Types)
			{
				var Model = new Frame<CustomFieldDefinitionPacket>();
				
				// This id must be built from the same parent type, key prefix, field name and kind
				// as in GetCustomFieldPicklistItems and GetCustomFieldValues, or presets and
				// values will not link to this definition.
				var Id = GetCustomFieldId(ParentType, Schema.KeyPrefix, Field.Name, Type);
				var Status = PacketStatus.Active;
				
				var ReferenceCode = GetFieldReferenceCode(TableNames, Schema, Field, Type).Coalesce();
				var Subject = GetFieldSubject(TableNames, Schema, Field, Type).Coalesce();
				var Description = GetFieldDescription(TableNames, Schema, Field, Type).Coalesce();

				var Warning = StringTable.GetThirdText();
				// Calculated fields are still emitted, but as Prospective and with a different
				// warning text.
				if (Field.Calculated) {
					Status = PacketStatus.Prospective;
					Warning = StringTable.GetFourthText();
				}

				Model.Comment = FrameComments.Warning(Warning);
				Model.Original.Id = Id;
				Model.Original.Status = Status;
				Model.Original.Kind = Type;
				Model.Original.ReferenceCode = ReferenceCode;
				Model.Original.Subject = Subject;
				Model.Original.Description = Description;
				Model.Original.Parent.Type = ParentType;
				// The raw field JSON is kept as the frame's source content.
				Model.Source.Content = ConfiguredJsonSerializers.Default.Serialize(Field);
				
				var Item = Model.CreateIfValid();
				
				yield return Item;
			}
		}
	}

	/// <summary>
	/// Only kinds that carry selectable items are kept: single-choice fields (ComboBox, PickList)
	/// and CheckBoxList (MultiPickList). Every other field type produces no presets.
	/// </summary>
	public override IEnumerable<Frame<CustomFieldPresetPacket>> GetCustomFieldPicklistItems(TableApiCacheBase Tables, TableNameResolverBase TableNames, SchemaJson Schema)
	{
		foreach (var Field in GetAllowedCustomFieldFields(Schema.Fields.Values))
		{
			var ParentType = GetParentType(Schema);

			var Types = GetFieldType(Tables, TableNames, Schema, Field)
				.Where(x => x == MigrationDbContextTables.CustomFieldPresetPacket || x == CustomFieldDefinitionPacketKind.CheckBoxList)
				.ToList();

			foreach (var Type in Types)
			{
				var Id = GetCustomFieldId(ParentType, Schema.KeyPrefix, Field.Name, Type);

				// A null PicklistValues list yields no presets; the zero-based position in the
				// list becomes DisplayOrder, so the third item gets 2.
				foreach (var (Sequence, Picklist) in Field.PicklistValues.EmptyIfNull().WithIndexes())
				{
					// The item id is derived from the schema name, field name, kind, value and
					// ValidForParentPicklistIndexes.
					var ItemId = GetCustomItemId(Schema.Name, Field.Name, Type, Picklist.Value, Picklist.ValidForParentPicklistIndexes);

					var Model = new Frame<CustomFieldPresetPacket>();
					Model.Original.Id = ItemId;
					// Only an explicit false archives the item; any other Active value gives
					// Active.
					Model.Original.Status = Picklist.Active switch
					{
						false => PacketStatus.Archived,
						_ => PacketStatus.Active
					};
					Model.Original.CustomFieldDefinition.Id = Id;
					Model.Original.ReferenceCode = Picklist.Value.Coalesce();
					Model.Original.Subject = Picklist.Label.Coalesce();
					Model.Original.DisplayOrder = Sequence;
					Model.Source.Content = ConfiguredJsonSerializers.Default.Serialize(Picklist);
				
					var Item = Model.CreateIfValid();
				
					yield return Item;
				}
			}
		}
	}

	/// <summary>
	/// Each branch yields one kind, except Reference, which can yield zero or several. A type with
	/// no branch yields nothing, so that field gets no definition and no values.
	/// </summary>
	protected IEnumerable<string> GetFieldType(TableApiCacheBase Tables, TableNameResolverBase TableNames, SchemaJson Schema, FieldJson Field)
	{
		if (Field.Type is FieldJsonType.String) 
		{
			yield return CustomFieldDefinitionPacketKind.TextLine;
		}
		else if (Field.Type is FieldJsonType.EncryptedString)
		{
			yield return CustomFieldDefinitionPacketKind.TextLine;
		}
		else if (Field.Type is FieldJsonType.Boolean)
		{
			yield return CustomFieldDefinitionPacketKind.CheckBox;
		}
		else if (Field.Type is FieldJsonType.Int)
		{
			yield return CustomFieldDefinitionPacketKind.Integer;
		}
		else if (Field.Type is FieldJsonType.Double)
		{
			yield return CustomFieldDefinitionPacketKind.Number;
		}
		else if (Field.Type is FieldJsonType.Date)
		{
			yield return CustomFieldDefinitionPacketKind.Date;
		}
		else if (Field.Type is FieldJsonType.Time)
		{
			yield return CustomFieldDefinitionPacketKind.Time;
		}
		else if (Field.Type is FieldJsonType.DateTime)
		{
			yield return CustomFieldDefinitionPacketKind.DateTime;
		}
		else if (Field.Type is FieldJsonType.Reference)
		{
			// A null ReferenceTo yields nothing. Targets whose parent type resolves blank are
			// skipped, so a field with two targets of which one resolves yields one kind.
			foreach (var ReferenceTo in Field.ReferenceTo.EmptyIfNull())
			{
				var Parent = TableNames.GetParentTypeByTable(Tables, ReferenceTo);
				if (Parent.IsNotBlank()) {
					yield return Parent;
				}
			}
		}
		else if (Field.Type is FieldJsonType.Currency)
		{
			yield return CustomFieldDefinitionPacketKind.Money;
		}
		else if (Field.Type is FieldJsonType.TextArea)
		{
			yield return CustomFieldDefinitionPacketKind.TextArea;
		}
		else if (Field.Type is FieldJsonType.Number)
		{
			yield return CustomFieldDefinitionPacketKind.Number;
		}
		else if (Field.Type is FieldJsonType.Phone)
		{
			yield return CustomFieldDefinitionPacketKind.PhoneNumber;
		}
		else if (Field.Type is FieldJsonType.Url)
		{
			yield return CustomFieldDefinitionPacketKind.WebAddress;
		}
		else if (Field.Type is FieldJsonType.Email)
		{
			yield return CustomFieldDefinitionPacketKind.EmailAddress;
		}
		else if (Field.Type is FieldJsonType.ComboBox)
		{
			yield return MigrationDbContextTables.CustomFieldPresetPacket;
		}
		else if (Field.Type is FieldJsonType.PickList)
		{
			yield return MigrationDbContextTables.CustomFieldPresetPacket;
		}
		else if (Field.Type is FieldJsonType.MultiPickList)
		{
			yield return CustomFieldDefinitionPacketKind.CheckBoxList;
		}
		else if (Field.Type is FieldJsonType.Html)
		{
			yield return CustomFieldDefinitionPacketKind.TextLine;
		}
		else if (Field.Type is FieldJsonType.Address)
		{
			yield return CustomFieldDefinitionPacketKind.TextLine;
		}
	}

	/// <summary>
	/// Emits one value frame per allowed field and each (kind, value) pair from GetStringValues; a
	/// field with no stored value emits nothing.
	/// </summary>
	public virtual IEnumerable<Frame<CustomFieldValuePacket>> GetCustomFieldValues(TableApiCacheBase Tables, TableNameResolverBase TableNames, TJson Input, SchemaJson Schema)
	{
		var ParentId = GetParentId(Input);
		var ParentType = GetParentType(Schema);
		
		var Fields = GetAllowedCustomFieldFields(Schema.Fields.Values);
		foreach (var Field in Fields)
		{
			var Values = GetStringValues(Tables, TableNames, Input, Schema, Field);
			foreach (var (Type, StringValue) in Values)
			{
				var Model = new Frame<CustomFieldValuePacket>();
				// The value id combines parent id, field name and kind; a null kind is replaced by
				// the string table text so the id can still be built.
				Model.Original.Id = Frame.AggregateId(ParentId, Field.Name, Type ?? StringTable.GetThirdText());
				Model.Original.Parent = PolymorphicIds.From(ParentId, ParentType);
				Model.Original.CustomFieldDefinition.Id = GetCustomFieldId(ParentType, Schema.KeyPrefix, Field.Name, Type);
				Model.Original.Value = StringValue;
				var Item = Model.CreateIfValid();
				
				yield return Item;
			}
		}
	}

	protected virtual IEnumerable<FieldJson> GetCustomFieldFields(IEnumerable<FieldJson> AllFields)
	{
		return AllFields.EmptyIfNull().ToList();
	}

	/// <summary>
	/// Values are read only from the input's JSON extension data. Inputs without
	/// IHasJsonExtensionData, a missing key, or a JSON null all yield nothing.
	/// </summary>
	protected virtual IEnumerable<(string? Type, string? Value)> GetStringValues(TableApiCacheBase Tables, TableNameResolverBase TableNames, TJson Input, SchemaJson Schema, FieldJson Field)
	{
		if (Input is IHasJsonExtensionData Data)
		{
			if (Data.JsonExtensionData?.TryGetValue(Field.Name, out var JE) ?? false)
			{
				if (JE.ValueKind is JsonValueKind.Null) { }
				else if (JE.ValueKind is JsonValueKind.String)
				{
					var StringValue = JE.GetString();
					// Blank strings are dropped for every field type.
					if (StringValue.IsNotBlank())
					{
						// A reference is resolved through TableNames.GetParent and kept only when
						// it points to a contact, matter or user; any other target is dropped.
						if (Field.Type is FieldJsonType.Reference)
						{
							var ApiNames = new[] { StringValue };

							var (Value, Name) = TableNames.GetParent(ApiNames);
							if (Name == MigrationDbContextTables.ContactPacket || Name == MigrationDbContextTables.MatterPacket || Name == MigrationDbContextTables.UserPacket)
							{
								yield return (Name, Value);
							}
						}
						else
						{
							// Picklist values are emitted as a preset item id rather than the raw
							// text, under the preset kind.
							if (Field.Type is FieldJsonType.ComboBox or FieldJsonType.PickList) 
							{
								var Type = MigrationDbContextTables.CustomFieldPresetPacket;
								var StringValueId = GetCustomItemId(Schema, Field, Type, StringValue, Data);
								yield return (Type, StringValueId);
							}
							
							if (Field.Type is FieldJsonType.MultiPickList)
							{
								var Type = CustomFieldDefinitionPacketKind.CheckBoxList;
								var StringValueId = GetCustomItemId(Schema, Field, Type, StringValue, Data);
								yield return (Type, StringValueId);
							}
							
							// Text-like types pass the string through unchanged, once per kind
							// from GetFieldType.
							if (Field.Type is FieldJsonType.Html or FieldJsonType.TextArea or FieldJsonType.EncryptedString 
							or FieldJsonType.String or FieldJsonType.Email or FieldJsonType.Url or FieldJsonType.Phone)
							{ 
								var Types = GetFieldType(Tables, TableNames, Schema, Field);
								foreach (var Type in Types)
								{
									yield return (Type, StringValue);
								}
							}
							
							// Date and DateTime strings are re-serialized through the packet's
							// formatter; a string that fails to parse is dropped with no value.
							if (Field.Type is FieldJsonType.DateTime or FieldJsonType.Date)
							{
								if (DateTimeOffsetParseJsonConverter.TryParse(StringValue, out var DateValue))
								{
									var DateString = CustomFieldValuePacket.StringValue(DateValue);
								
									var Types = GetFieldType(Tables, TableNames, Schema, Field);
									foreach (var Type in Types) 
									{
										yield return (Type, DateString);
									}	
								}
							} else if (Field.Type is FieldJsonType.Time && DateTimeOffsetParseJsonConverter.TryParse(StringValue, out var TimeValue)) 
							{
								// Only the time of day is kept: a parsed value at 14:05:09.250
								// becomes TimeOnly 14:05:09.250 and its date part is discarded.
								var TimeString = CustomFieldValuePacket.StringValue(new TimeOnly(TimeValue.Hour, TimeValue.Minute, TimeValue.Second, TimeValue.Millisecond, TimeValue.Microsecond));
								var Types = GetFieldType(Tables, TableNames, Schema, Field);
								foreach (var Type in Types) 
								{
									yield return (Type, TimeString);		
								}
							}
						}
					}
				}
				else if (JE.ValueKind is JsonValueKind.Number)
				{
					// Starts as the string table text and keeps it when the field type is none of
					// the numeric types below; that text is then emitted for each kind.
					var NumberValue = StringTable.GetThirdText();

					if (Field.Type is FieldJsonType.Currency or FieldJsonType.Number)
					{
						// Currency and Number are read as decimal, so money amounts are not routed
						// through binary floating point.
						var DecimalValue = JE.GetDecimal();
						NumberValue = CustomFieldValuePacket.StringValue(DecimalValue);
					}
					else if (Field.Type is FieldJsonType.Double)
					{
						var DoubleValue = JE.GetDouble();
						NumberValue = CustomFieldValuePacket.StringValue(DoubleValue);
					}
					else if (Field.Type is FieldJsonType.Int)
					{
						// GetInt32 throws when the JSON number has a fraction or exceeds the Int32
						// range.
						var IntValue = JE.GetInt32();
						NumberValue = CustomFieldValuePacket.StringValue(IntValue);
					}

					var Types = GetFieldType(Tables, TableNames, Schema, Field);
					foreach (var Type in Types) 
					{
						yield return (Type, NumberValue);	
					}
				}
				else if (JE.ValueKind is JsonValueKind.True or JsonValueKind.False)
				{
					// JSON true or false is formatted by the packet and emitted for each kind of
					// the field, whatever its declared type.
					var Value = JE.GetBoolean();
					var BooleanValue = CustomFieldValuePacket.StringValue(Value);

					var Types = GetFieldType(Tables, TableNames, Schema, Field);
					foreach (var Type in Types) 
					{
						yield return (Type, BooleanValue);
					}
				}
			}
		}
	}
}
