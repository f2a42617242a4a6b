/*
 * Builds custom-field area schemas and the views made from them. An unknown area keeps all nine
 * optional column slots. When turned into a view, it looks up its property's definition, parses
 * that definition's data type and re-maps itself into the matching typed schema, which then builds
 * its own view. The extension class does the re-mapping by copying the tab, area and property
 * identifiers plus only the columns the target type carries. Column lists skip empty slots and
 * keep slot order.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

/// <summary>
/// Holds every column slot because the area's real data type is not known yet, so it can be turned
/// into any typed schema without losing columns first.
/// </summary>
internal record UnknownAreaSchema :
    AreaSchema
{
    public CustomColumnSchema? Column1 { get; init; }

    public CustomColumnSchema? Column2 { get; init; }

    public CustomColumnSchema? Column3 { get; init; }

    public CustomColumnSchema? Column4 { get; init; }

    public CustomColumnSchema? Column5 { get; init; }

    public CustomColumnSchema? Column6 { get; init; }

    public CustomColumnSchema? Column7 { get; init; }

    public CustomColumnSchema? Column8 { get; init; }

    public CustomColumnSchema? Column9 { get; init; }

    /// <summary>
    /// Puts the nine slots into an array in slot order and filters out the null ones. For example,
    /// if only Column2 and Column7 are set, the result has two elements in that order. ToArray
    /// makes the result safe to enumerate more than once.
    /// </summary>
    public override IEnumerable<CustomColumnSchema> GetColumns()
    {
        var Result =
            new[]
            {
                Column1,
                Column2,
                Column3,
                Column4,
                Column5,
                Column6,
                Column7,
                Column8,
                Column9,
            }
            .WhereIsNotNull()
            .ToArray();

        return Result;
    }

    public override AreaView ToView(
        ImmutableDictionary<long, CustomFieldDefinition> Properties)
    {
        // The definition is null when PropertyId has no entry, and that null is then passed to
        // AreaDataTypes.Parse through the null-conditional access.
        var Definition =
            Properties
            .TryGetValue(PropertyId);

        var Type = AreaDataTypes.Parse(Definition?.DataType);

        AreaView Result;

        // Each recognised type re-maps to its typed schema and hands off to that schema's ToView,
        // so the typed schema's column subset decides which column views exist. For example,
        // Custom6 carries only columns 1–5 and 8, so no views are built for columns 6, 7 and 9.
        switch (Type)
        {
            case AreaDataType.LocalAddress:
            {
                Result = this.ToLocalAddressAreaSchema().ToView(Properties);

                break;
            }

            case AreaDataType.Custom6:
            {
                Result = this.ToCustom6AreaSchema().ToView(Properties);

                break;
            }

            case AreaDataType.Custom8:
            {
                Result = this.ToCustom8AreaSchema().ToView(Properties);

                break;
            }

            case AreaDataType.InternationalAddress:
            {
                Result = this.ToInternationalAddressAreaSchema().ToView(Properties);

                break;
            }

            case AreaDataType.Memo:
            {
                Result = this.ToMemoAreaSchema().ToView(Properties);

                break;
            }

            case AreaDataType.List:
            {
                Result = this.ToListAreaSchema().ToView(Properties);

                break;
            }

            case AreaDataType.Hidden:
            {
                Result = this.ToHiddenAreaSchema().ToView(Properties);

                break;
            }

            default:
            {
                // Any other parsed type keeps all nine columns in an UnknownAreaView. The
                // null-forgiving operator only silences the compiler, so a missing definition
                // still reaches the view as null.
                Result =
                    new UnknownAreaView()
                    {
                        Definition = Definition!,
                        Schema = this,
                        Column1 = SchemaConverter.ToView(Column1, Properties),
                        Column2 = SchemaConverter.ToView(Column2, Properties),
                        Column3 = SchemaConverter.ToView(Column3, Properties),
                        Column4 = SchemaConverter.ToView(Column4, Properties),
                        Column5 = SchemaConverter.ToView(Column5, Properties),
                        Column6 = SchemaConverter.ToView(Column6, Properties),
                        Column7 = SchemaConverter.ToView(Column7, Properties),
                        Column8 = SchemaConverter.ToView(Column8, Properties),
                        Column9 = SchemaConverter.ToView(Column9, Properties),
                    };

                break;
            }
        }

        return Result;
    }
}

/// <summary>
/// Carries the same nine slots as the unknown area, so converting to it drops no columns.
/// </summary>
internal record LocalAddressAreaSchema :
    AreaSchema
{
    public CustomColumnSchema? Column1 { get; init; }

    public CustomColumnSchema? Column2 { get; init; }

    public CustomColumnSchema? Column3 { get; init; }

    public CustomColumnSchema? Column4 { get; init; }

    public CustomColumnSchema? Column5 { get; init; }

    public CustomColumnSchema? Column6 { get; init; }

    public CustomColumnSchema? Column7 { get; init; }

    public CustomColumnSchema? Column8 { get; init; }

    public CustomColumnSchema? Column9 { get; init; }

    /// <summary>
    /// Same filtering as the unknown area: null slots are removed and the rest stay in slot order,
    /// materialised once.
    /// </summary>
    public override IEnumerable<CustomColumnSchema> GetColumns()
    {
        var Result =
            new[]
            {
                Column1,
                Column2,
                Column3,
                Column4,
                Column5,
                Column6,
                Column7,
                Column8,
                Column9,
            }
            .WhereIsNotNull()
            .ToArray();

        return Result;
    }

    public override AreaView ToView(
        ImmutableDictionary<long, CustomFieldDefinition> Properties)
    {
        // The data type is fixed here, so the definition is used as looked up without parsing.
        // Every slot, set or not, is passed to SchemaConverter.ToView.
        var Result =
            new LocalAddressAreaView()
            {
                Definition = Properties.TryGetValue(PropertyId),
                Schema = this,
                Column1 = SchemaConverter.ToView(Column1, Properties),
                Column2 = SchemaConverter.ToView(Column2, Properties),
                Column3 = SchemaConverter.ToView(Column3, Properties),
                Column4 = SchemaConverter.ToView(Column4, Properties),
                Column5 = SchemaConverter.ToView(Column5, Properties),
                Column6 = SchemaConverter.ToView(Column6, Properties),
                Column7 = SchemaConverter.ToView(Column7, Properties),
                Column8 = SchemaConverter.ToView(Column8, Properties),
                Column9 = SchemaConverter.ToView(Column9, Properties),
            };

        return Result;
    }
}

/// <summary>
/// A memo area has no column slots, so its view carries only the definition and the schema.
/// </summary>
internal record MemoAreaSchema :
    AreaSchema
{
    public override IEnumerable<CustomColumnSchema> GetColumns()
    {
        // Returns an empty collection rather than null, so callers that flatten columns across
        // areas, such as TabSchema, simply contribute nothing for a memo area.
        return [];
    }

    public override AreaView ToView(
        ImmutableDictionary<long, CustomFieldDefinition> Properties)
    {
        var Result =
            new MemoAreaView()
            {
                Definition = Properties.TryGetValue(PropertyId),
                Schema = this,
            };

        return Result;
    }
}

internal static class __AreaSchemaExtensions
{
    /// <summary>
    /// Uses the same type-to-schema mapping as UnknownAreaSchema.ToView but returns the schema
    /// instead of a view. Types outside the seven listed throw NotImplementedException here,
    /// whereas ToView falls back to an UnknownAreaView.
    /// </summary>
    public static AreaSchema ToAreaFieldSet(
        this UnknownAreaSchema This,
        AreaDataType Type)
    {
        AreaSchema Result;

        switch (Type)
        {
            case AreaDataType.Custom6:
                Result = This.ToCustom6AreaSchema();
                break;

            case AreaDataType.Custom8:
                Result = This.ToCustom8AreaSchema();
                break;

            case AreaDataType.Hidden:
                Result = This.ToHiddenAreaSchema();
                break;

            case AreaDataType.InternationalAddress:
                Result = This.ToInternationalAddressAreaSchema();
                break;

            case AreaDataType.List:
                Result = This.ToListAreaSchema();
                break;

            case AreaDataType.LocalAddress:
                Result = This.ToLocalAddressAreaSchema();
                break;

            case AreaDataType.Memo:
                Result = This.ToMemoAreaSchema();
                break;

            default:
                throw new NotImplementedException();
        }

        return Result;
    }

    /// <summary>
    /// Copies the identifiers and only columns 1–5 and 8. Anything held in columns 6, 7 or 9 is
    /// dropped in the result.
    /// </summary>
    public static Custom6AreaSchema ToCustom6AreaSchema(
        this UnknownAreaSchema This)
    {
        var Result =
            new Custom6AreaSchema()
            {
                TabNumber = This.TabNumber,
                AreaNumber = This.AreaNumber,
                PropertyId = This.PropertyId,
                Column1 = This.Column1,
                Column2 = This.Column2,
                Column3 = This.Column3,
                Column4 = This.Column4,
                Column5 = This.Column5,
                Column8 = This.Column8,
            };

        return Result;
    }

    /// <summary>
    /// Copies every column except Column7, which is dropped.
    /// </summary>
    public static Custom8AreaSchema ToCustom8AreaSchema(
        this UnknownAreaSchema This)
    {
        var Result =
            new Custom8AreaSchema()
            {
                TabNumber = This.TabNumber,
                AreaNumber = This.AreaNumber,
                PropertyId = This.PropertyId,
                Column1 = This.Column1,
                Column2 = This.Column2,
                Column3 = This.Column3,
                Column4 = This.Column4,
                Column5 = This.Column5,
                Column6 = This.Column6,
                Column8 = This.Column8,
                Column9 = This.Column9,
            };

        return Result;
    }

    /// <summary>
    /// Copies the identifiers only; a hidden area keeps none of the nine columns.
    /// </summary>
    public static HiddenAreaSchema ToHiddenAreaSchema(
        this UnknownAreaSchema This)
    {
        var Result =
            new HiddenAreaSchema()
            {
                TabNumber = This.TabNumber,
                AreaNumber = This.AreaNumber,
                PropertyId = This.PropertyId,
            };

        return Result;
    }

    /// <summary>
    /// Copies columns 1–8; Column9 is not carried over.
    /// </summary>
    public static InternationalAddressAreaSchema ToInternationalAddressAreaSchema(
        this UnknownAreaSchema This)
    {
        var Result =
            new InternationalAddressAreaSchema()
            {
                TabNumber = This.TabNumber,
                AreaNumber = This.AreaNumber,
                PropertyId = This.PropertyId,
                Column1 = This.Column1,
                Column2 = This.Column2,
                Column3 = This.Column3,
                Column4 = This.Column4,
                Column5 = This.Column5,
                Column6 = This.Column6,
                Column7 = This.Column7,
                Column8 = This.Column8,
            };

        return Result;
    }

    /// <summary>
    /// Copies the identifiers only, so any columns on the unknown area are dropped.
    /// </summary>
    public static ListAreaSchema ToListAreaSchema(
        this UnknownAreaSchema This)
    {
        var Result =
            new ListAreaSchema()
            {
                TabNumber = This.TabNumber,
                AreaNumber = This.AreaNumber,
                PropertyId = This.PropertyId,
            };

        return Result;
    }

    /// <summary>
    /// Copies all nine columns, so this conversion loses nothing.
    /// </summary>
    public static LocalAddressAreaSchema ToLocalAddressAreaSchema(
        this UnknownAreaSchema This)
    {
        var Result =
            new LocalAddressAreaSchema()
            {
                TabNumber = This.TabNumber,
                AreaNumber = This.AreaNumber,
                PropertyId = This.PropertyId,
                Column1 = This.Column1,
                Column2 = This.Column2,
                Column3 = This.Column3,
                Column4 = This.Column4,
                Column5 = This.Column5,
                Column6 = This.Column6,
                Column7 = This.Column7,
                Column8 = This.Column8,
                Column9 = This.Column9,
            };

        return Result;
    }

    /// <summary>
    /// Copies the identifiers only, which matches MemoAreaSchema having no column slots.
    /// </summary>
    public static MemoAreaSchema ToMemoAreaSchema(
        this UnknownAreaSchema This)
    {
        var Result =
            new MemoAreaSchema()
            {
                TabNumber = This.TabNumber,
                AreaNumber = This.AreaNumber,
                PropertyId = This.PropertyId,
            };

        return Result;
    }
}

/// <summary>
/// Common base for area views: each pairs the looked-up definition with the schema it came from.
/// Subclasses supply the schema and their resolved column views.
/// </summary>
internal abstract record AreaView :
    DisplayRecord
{
    public required CustomFieldDefinition Definition { get; init; }

    /// <summary>
    /// Adds the definition's label to the debugger display. The null-conditional access keeps the
    /// display from failing when the definition was null at lookup.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder)
    {
        return
            base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Definition?.Label);
    }

    public abstract AreaSchema GetSchema();

    public abstract IEnumerable<CustomColumnView> GetColumns();
}
