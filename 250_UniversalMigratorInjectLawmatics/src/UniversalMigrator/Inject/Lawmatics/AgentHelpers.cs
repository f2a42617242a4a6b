/*
 * Extension helpers the injection agents use to turn stored packets into CRM command records. They
 * map packet status, stamp dates and user ids onto commands through record `with` copies, and
 * resolve references to stored contacts, matters and presets through StorageAccess lookups. They
 * also build ranked address label candidates and turn a single custom field value into either a
 * core-field command or a custom-field command for its parent record. Apart from the StorageAccess
 * reads, the helpers share no state, so they can be called in any order.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Inject.Lawmatics.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Lawmatics;

internal static class AgentHelpers
{
    /// <summary>
    /// Maps a stored packet status to the CRM matter status; only Open (an active record, as None
    /// is too) stays open, so Closed and any unlisted value become Closed.
    /// </summary>
    public static MatterJsonStatus ToMatterJsonStatus( this PacketStatus This )
    {
        var Result = This switch
        {
            PacketStatus.Closed => MatterJsonStatus.Closed,
            PacketStatus.Open => MatterJsonStatus.Open,
            _ => MatterJsonStatus.Closed
        };

        return Result;
    }

    /// <summary>
    /// Changes the command only when the packet carries a date, and then sets both Created_At and
    /// Updated_At to it. Casting through object works because `with` copies a record through its
    /// virtual clone, so the copy keeps the runtime type T.
    /// </summary>
    public static T WithMetaDate<T>( this T This, IDate Members ) where T : Command
    {
        var Result = This;

        if ( Members.Date is { } Date )
        {
            Result = ( T )( object )( ( ( Command )This ) with
            {
                Created_At = Date,
                Updated_At = Date
            } );
        }

        return Result;
    }

    /// <summary>
    /// The dates and the user ids follow opposite rules. A date already present on the command is
    /// kept, and only a missing one falls back to the packet's computed value and then to the
    /// current UTC time. A user id from the packet replaces the command's id whenever it is not
    /// blank and the Users map knows it, and otherwise the command's id stays.
    /// </summary>
    public static T WithMeta<T>
        (
            this T This,
            Packet Members,
            Map_Id_To_Result<UserPacket, string> Users
        ) where T : Command
    {
        var Result = ( T )( object )( ( ( Command )This ) with { } );
        Result = ( T )( object )( ( ( Command )Result ) with
        {
            Created_At = This.Created_At.IsPresent ? This.Created_At : Members.Created_At_Computed() ?? DateTimeOffset.UtcNow,
            Updated_At = This.Updated_At.IsPresent ? This.Updated_At : Members.Updated_At_Computed() ?? DateTimeOffset.UtcNow,
        } );

        Result = ( T )( object )( ( ( Command )Result ) with
        {
            Created_By_Id = Members.Created_By_Computed() is { } Created_By_Id
                            && Created_By_Id.IsNotBlank()
                            && Users.Id_To_Value.TryGetValue( Created_By_Id, out var Mapped_Created_By_Id )
                ? Mapped_Created_By_Id
                : Result.Created_By_Id,

            Updated_By_Id = Members.Updated_By_Computed() is { } Updated_By_Id
                            && Updated_By_Id.IsNotBlank()
                            && Users.Id_To_Value.TryGetValue( Updated_By_Id, out var Mapped_Updated_By_Id )
                ? Mapped_Updated_By_Id
                : Result.Updated_By_Id,
        } );

        return Result;
    }

    /// <summary>
    /// Returns only the id and JsonType of the contact result that the frame value resolves to.
    /// ValueFunc reads that value, and ValueExpression is passed with it to the lookup.
    /// </summary>
    public static ( string Item_Id, JsonType Item_Type ) GetContactJsonType< TPacket >
        (
            this StorageAccess StorageAccess,
            Frame< TPacket > Input,
            Func< Frame< TPacket >, string > ValueFunc,
            System.Linq.Expressions.Expression< Func< Frame< TPacket >, string > > ValueExpression,
            Map_Id_To_Result< ContactPacket, PolymorphicResult > ContactResults ) where TPacket : Packet, new()
    {
        var Contact_Result = StorageAccess.GetOrThrow( Input, ContactResults, ValueFunc, ValueExpression );

        return ( Contact_Result.Item_Id, Contact_Result.Item_Type );
    }

    /// <summary>
    /// As above, with the value read through its expression alone.
    /// </summary>
    public static ( string Item_Id, JsonType Item_Type ) GetContactJsonType< TPacket >
        (
            this StorageAccess StorageAccess,
            Frame< TPacket > Input,
            System.Linq.Expressions.Expression< Func< Frame< TPacket >, string > > ValueExpression,
            Map_Id_To_Result< ContactPacket, PolymorphicResult > ContactResults ) where TPacket : Packet, new()
        => GetContactJsonType( StorageAccess, Input, ValueExpression.Compile(), ValueExpression, ContactResults );

    /// <summary>
    /// Formats the location enum as text for the general overload.
    /// </summary>
    public static List< string > GetContactAddressLabel
        (
            Int32 MaxAttempts,
            Int64? DisplayOrder,
            String? Label,
            AddressPacketLocation Location )
    {
        return GetContactAddressLabel
        (
            MaxAttempts,
            DisplayOrder,
            Label,
            $"{Location}"
        );
    }

    /// <summary>
    /// Both enums become text parts, which the general overload joins with a space, for example
    /// "Home Mobile".
    /// </summary>
    public static List< string > GetContactAddressLabel
        (
            Int32 MaxAttempts,
            Int64? DisplayOrder,
            String? Label,
            AddressPacketLocation Location,
            PhoneAddressPacketKind Type )
    {
        return GetContactAddressLabel
        (
            MaxAttempts,
            DisplayOrder,
            Label,
            $"{Location}",
            $"{Type}"
        );
    }

    /// <summary>
    /// Builds label candidates in order of preference: the given label, then the joined location,
    /// then numbered variants of it. For example, Label "Main", parts "Home" and "Mobile" and
    /// MaxAttempts 3 give "Main", "Home Mobile", "Home Mobile 2", "Home Mobile 3".
    /// </summary>
    public static List< string > GetContactAddressLabel
        (
            Int32 MaxAttempts,
            Int64? DisplayOrder,
            String? Label,
            params String[] LocationParts )
    {
        var Result = new List< string >();

        // The label is added even when it is null, and the filter at the end decides whether it
        // stays.
        Result.Add( Label! );

        var C = String.Join
        (
            " ",
            LocationParts.WhereIsNotBlank()
        );

        Result.Add( C );

        // Numbering starts at 2 because the unnumbered text counts as the first attempt, and a
        // MaxAttempts of 1 or less adds no variants.
        for ( var I = 2; I <= MaxAttempts; I++ )
        {
            var Item = $"{C} {I}";
            Result.Add( Item );
        }

        // Distinct keeps the first occurrence, so preference order survives when the label equals
        // the location text.
        Result = Result.WhereIsNotBlank().Distinct().ToList();

        return Result;
    }

    /// <summary>
    /// Resolves the field definition for the parent type, converts the raw value according to the
    /// field's stored type, and then wraps it in a command. The result is a SetCoreFieldCommand
    /// when the definition maps to a core field, and otherwise a person, company, matter or
    /// practice area command holding one custom field. It is null when neither applies or the
    /// parent type is none of those four.
    /// </summary>
    public static Object? CreateCustomFieldCommand
        (StorageAccess StorageAccess, Frame<CustomFieldValuePacket> Input, JsonType CustomFieldParentType, Map_Id_To_Result<ContactPacket, PolymorphicResult> ContactResults, Map_Id_To_Result<MatterPacket, string> MatterResults, Map_Id_To_Result<CustomFieldDefinitionPacket, CustomFieldDefinitionResult> CustomFieldDefinitionResults, Map_Id_To_CustomFieldDefinitionFieldType CustomFieldDefinitionFieldTypes, Map_Id_To_Result<CustomFieldPresetPacket, String> CustomFieldPresetResults )
    {
        Object? Result = null;

        var CustomFieldDefinition_Result = StorageAccess.GetOrThrow
            (
                Input,
                CustomFieldDefinitionResults,
                _ => _.Final.CustomFieldDefinition.Id,
                _ => _.Final.CustomFieldDefinition.Id
            ).GetItem( CustomFieldParentType );
        var Value = Input.Final.Value;
        // The field type comes from a separate id map, and MissingCustomFieldDefinition is passed
        // as the failure when the id is absent.
        var Type = CustomFieldDefinitionFieldTypes.Id_To_Value.GetOrThrow( Input.Final.CustomFieldDefinition.Id, FrameExceptions.MissingCustomFieldDefinition );

        // Preset-backed fields and checkbox lists store a preset id, so the value is replaced by
        // the preset's mapped result.
        if ( Type == MigrationDbContextTables.CustomFieldPresetPacket || Type == CustomFieldDefinitionPacketKind.CheckBoxList )
        {
            Value = StorageAccess.GetOrThrow( Input, CustomFieldPresetResults, _ => _.Final.Value, _ => _.Final.Value );
        }
        else if ( Type == CustomFieldDefinitionPacketKind.CheckBox )
        {
            // A value that does not parse as a bool is left unchanged.
            var X = Value.Parse().AsBool().TryGetValue();

            if ( X == true )
            {
                Value = "Yes";
            }
            else if ( X == false )
            {
                Value = "No";
            }
        }
        else if ( Type == CustomFieldDefinitionPacketKind.HtmlArea )
        {
            Value = HtmlAgilityPack.Convert.FromHtmlToTxt( Value );
        }
        else if ( Type == MigrationDbContextTables.ContactPacket )
        {
            // Only the contact id is kept; the person or company type is dropped.
            var Contact_Match = GetContactJsonType
            (
                StorageAccess,
                Input,
                _ => _.Final.Value,
                _ => _.Final.Value,
                ContactResults
            );

            Value = Contact_Match.Item_Id;
        }
        else if ( Type == MigrationDbContextTables.MatterPacket )
        {
            Value = StorageAccess.GetOrThrow( Input, MatterResults, _ => _.Final.Value, _ => _.Final.Value );
        }
        else if ( Type == CustomFieldDefinitionPacketKind.Money )
        {
            // Amounts are sent in hundredths, and the Int64 cast truncates toward zero, so 12.345
            // becomes 1234.5 and then 1234. An unparseable value is left as it is.
            if ( Value.Parse().AsDecimal().TryGetValue( out var Amount ) )
            {
                // Amounts beyond the Int64 range overflow this cast.
                var Amount64 = ( Int64 )( Amount * 100 );
                Value = $"{Amount64}";
            }
        }

        // A core field name takes precedence over a custom field id when the definition has both.
        if ( CustomFieldDefinition_Result?.CoreFieldName is { } CoreFieldName && CoreFieldName.IsNotBlank() )
        {
            Result = new SetCoreFieldCommand
            {
                Name = CoreFieldName,
                Value = Value
            };
        }
        else if ( CustomFieldDefinition_Result?.CustomFieldId is { } CustomFieldId )
        {
            CustomFieldSubCommand Custom_Field = new StringCustomFieldSubCommand
            {
                Id = CustomFieldId,
                Value = Value
            };

            var Custom_Fields = ImmutableList.Create( Custom_Field );

            // A person's value yields a person command and a company's a company command.
            if ( CustomFieldParentType == JsonType.Contact )
            {
                Result = new PersonCommand
                {
                    Custom_Fields = Custom_Fields
                };
            }
            else if ( CustomFieldParentType == JsonType.Company )
            {
                Result = new CompanyCommand
                {
                    Custom_Fields = Custom_Fields
                };
            }
            else if ( CustomFieldParentType == JsonType.Matter )
            {
                Result = new MatterCommand
                {
                    Custom_Fields = Custom_Fields
                };
            }
            else if ( CustomFieldParentType == JsonType.matter_type )
            {
                // The matter_type parent maps to the practice area command.
                Result = new PracticeAreaCommand
                {
                    Custom_Fields = Custom_Fields
                };
            }
        }

        return Result;
    }
}
