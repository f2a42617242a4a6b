/*
 * Builds custom field definition frames from the value reader's custom field views, once for each
 * parent type the subclass lists. GetItemsAsync walks every view's tabs, areas and columns, works
 * out a field type per column, and calls CreateDefinition for a text id and, for link fields, also
 * a link id. One Seen set is shared across all parent types and views, so any id is emitted only
 * once. ConvertItemAsync passes each frame through unchanged.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeMatters.Agents;

abstract class CustomFieldDefinitionAgent<TValueReader, TOptions> : Agent<Frame, TOptions> where TValueReader : CustomFieldValueReader where TOptions : class
{
    /// <summary>
    /// The ById entries of this reader are the source of every view walked in GetItemsAsync.
    /// </summary>
    public required TValueReader ValueReader { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    /// <summary>
    /// Returns the created frame, or null when the column's data type is Hidden.
    /// </summary>
    protected virtual Frame<CustomFieldDefinitionPacket> CreateDefinition(string Id, string ParentType, string FieldType, long TabIndex, TabView TabView, long AreaIndex, AreaView AreaView, long ColumnIndex, CustomColumnView ColumnView)
    {
        Frame<CustomFieldDefinitionPacket>? R = null;

        string? Definition_Label = ColumnView.Definition?.Label;
        string? Definition_Name = ColumnView.Definition?.Name;

        // Label prefers the definition label and Name prefers the definition name, each falling
        // back to the other: a blank label with name "X" gives "X" for both.
        string? Label = new[] { Definition_Label, Definition_Name }.WhereIsNotBlank().Coalesce();
        string? Description = ColumnView.Definition?.Tip;

        string? Name = new[] { Definition_Name, Definition_Label }.WhereIsNotBlank().Coalesce();

        // Packs the three indexes into one sort key: tab 2, area 3, column 4 gives 2000 + 30 + 4 =
        // 2034.
        long DisplayOrder = 1000 * TabIndex + 10 * AreaIndex + ColumnIndex;

        bool Valid = ColumnView.DataType is not FieldDataType.Hidden;

        List<string?> HashOf = [];

        HashOf.AddRange(Agent<Frame, TOptions>.CustomPart(TabView));
        HashOf.AddRange(Agent<Frame, TOptions>.CustomPart(AreaView));
        HashOf.AddRange(Agent<Frame, TOptions>.CustomPart(ColumnView));

        _ = Frame.AggregateId(HashOf.ToArray());

        if (Valid)
        {
            Frame<CustomFieldDefinitionPacket> Frame = new();

            Frame.Original.Id = Id;
            Frame.Original.Kind = FieldType;

            Frame.Original.DisplayOrder = DisplayOrder;
            Frame.Original.ReferenceCode = Name;
            Frame.Original.Subject = Label!;
            Frame.Original.Description = Description.Coalesce();

            Frame.Original.Parent.Type = ParentType;

            // Local creation and update times are given the target time zone before storing.
            Frame.Original.Created.At = ColumnView.Definition?.Created_At_Local?.WithTimeZone(TargetTimeZone.Value);
            Frame.Original.Created.By = UserName_to_Id(ColumnView.Definition?.Created_By_User_UserName).FromUser();

            Frame.Original.Updated.At = ColumnView.Definition?.Updated_At_Local?.WithTimeZone(TargetTimeZone.Value);

            // The full column view is kept as serialized source content alongside the mapped
            // fields.
            Frame.Source.Content = SerializeToString(ColumnView);

            R = Frame.Create();
        }

        return R!;
    }

    protected abstract ImmutableArray<string> GetParentTypes();

    protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
    {
        HashSet<string> Seen = [];

        foreach (string Type in GetParentTypes())
        {
            foreach ((string Id, CustomFieldView View) in this.ValueReader.ById)
            {
                foreach ((int TabIndex, TabView Tab) in View.GetTabs().WithCounts())
                {
                    foreach ((int AreaIndex, AreaView Area) in Tab.Areas.WithCounts())
                    {
                        foreach ((int ColumnIndex, CustomColumnView Column) in Area.GetColumns().WithCounts())
                        {
                            // Link types are detected on this raw type, so it must be kept even
                            // after the text definition's type is replaced below.
                            string? FieldType = GetFieldType(Column.DataType, Column.Definition?.LookupType);

                            string ThisFieldType = FieldType!;

                            // A link column's text definition is stored as a single text line,
                            // while the separate link definition below keeps the original link
                            // type.
                            if (CustomFieldDefinitionPacketKind.IsLink(FieldType))
                            {
                                ThisFieldType = CustomFieldDefinitionPacketKind.TextLine;
                            }

                            string? TextId = TextCustomFieldDefinitionId(View, Tab, Area, Column);

                            // Seen.Add returns false for an id already emitted, so the same column
                            // reached under a later parent type is skipped.
                            if (TextId is not null && Seen.Add(TextId))
                            {
                                Frame<CustomFieldDefinitionPacket> Packet = this.CreateDefinition(TextId, Type, ThisFieldType, TabIndex, Tab, AreaIndex, Area, ColumnIndex, Column);

                                yield return Packet;
                            }

                            if (CustomFieldDefinitionPacketKind.IsLink(FieldType))
                            {
                                string FieldType2 = FieldType!;

                                // The link definition uses its own id, so a link column yields two
                                // definitions when both ids are new.
                                string? LinkId = LinkCustomFieldDefinitionId(View, Tab, Area, Column);

                                if (LinkId is not null && Seen.Add(LinkId))
                                {
                                    Frame<CustomFieldDefinitionPacket> Packet = this.CreateDefinition(LinkId, Type, FieldType2, TabIndex, Tab, AreaIndex, Area, ColumnIndex, Column);

                                    yield return Packet;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
