/*
 * Turns each cached legacy custom-screen row into a stream of migration packets. ConvertItemAsync
 * parses the screen XML, then the DataWindow scripts on its pages, and uses GetColumnName to map
 * both onto known custom-field value columns, collecting which columns are visible along with
 * their subjects and picklist ids. It then emits a custom-object definition for a multi-row screen
 * or a category for a single-row screen. After that, for each column group, it emits field
 * definitions, picklist presets and category participants, each behind its include switch. Parse
 * exceptions are caught, so a malformed screen yields fewer packets instead of ending the run.
 */
using System.Collections.Frozen;
using static System.Threading.Tasks.Task;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PeldaRix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeldaRix.Agents
{
    /// <summary>
    /// Reads <see cref="MatterCustomScreenDefinition"/> rows, whose legacy ScreenXML/DataWindow metadata is
    /// parsed into matter custom-field definitions, category participants, picklist presets, and optionally
    /// custom-object definitions.
    /// </summary>
    internal class MatterCustomScreenDefinitionAgent
        : Agent<MatterCustomScreenDefinition, Include_Any>
    {
        /// <summary>
        /// Each include property gates one packet family in ConvertItemAsync; the custom-object
        /// ones only matter for multi-row screens, and the category ones only for single-row
        /// screens.
        /// </summary>
        public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
        public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
        public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
        public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }
        public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }
        public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
        /// <summary>
        /// The source of rows: GetItemsAsync hands this cache back as the item stream.
        /// </summary>
        public required MatterCustomScreenDefinitionCache Cache { protected get; init; }
        /// <summary>
        /// Maps a DataWindow picklist id to its picklist items, whose distinct non-blank subjects
        /// become preset packets.
        /// </summary>
        public required PicklistItem1Cache_ByPicklistId PicklistCache { protected get; init; }

        /// <summary>
        /// <para>
        /// Finds the first known custom-field value column among the underscore-separated parts of the
        /// supplied names.
        /// </para>
        /// </summary>
        private static string GetColumnName(params IEnumerable<string?> Values)
        {
            // This value is returned unchanged when no part of any supplied name is a known
            // column.
            string ColumnName = a.dm.awi();
            // Parts are tried in argument order and then left to right within each name, so with
            // ("A_B", "C") the order is A, B, C, and the first known part wins.
            foreach (string Value in Values
                .SelectMany(x => x.SplitUnderscore(StringSplitOptions.RemoveEmptyEntries), (x, y) => y)
                .ToList())
            {
                // The lookup both recognises a part and replaces it with the column name it maps
                // to, so callers compare the returned value rather than the raw part.
                if (MatterCustomFieldValueColumns.ColumnNames.TryGetValue(Value, out string? Column))
                {
                    ColumnName = Column;
                    break;
                }
            }
            return ColumnName;
        }

        /// <summary>
        /// <para>
        /// Produces custom-field definition, preset and category packets for the known custom-field columns
        /// of one screen. Multi-row screens are emitted as custom objects instead of categories.
        /// </para>
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomScreenDefinition Input, QueryExtractorInputContext InputContext)
        {
            // The screen id in text form doubles as the custom-object id, the category id and, on
            // multi-row screens, the parent type of the fields.
            string ParentId = $"{Input.Id}";
            bool IsMultiRow = Input.MultiRow;

            ScreenXml? ScreenXml = null;
            try
            {
                // If parsing throws, ScreenXml stays null. The element list below then stays
                // empty, so no column is marked visible and no definitions or presets follow.
                ScreenXml = ScreenXmlParser.Parse(Input.ScreenXml);
            }
            catch (Exception e)
            {
                e.Ignore();
            }
            // Yields between the CPU-bound parsing steps so one large screen does not hold the
            // caller's thread for the whole conversion.
            await Yield();

            // Groups XML columns under their mapped column name, case-insensitively. It is null
            // only when ScreenXml is null, and in that case the loop that indexes it has no
            // elements to visit.
            ILookup<string?, ScreenXmlColumn> ScreenColumnsByNormalizedName = ScreenXml?.Columns.EmptyIfNull()
                .ToLookup(x => GetColumnName(x.NodeName), x => x, StringComparer.InvariantCultureIgnoreCase);
            await Yield();

            List<DataWindowElement> DataWindowElements = new List<DataWindowElement>();
            try
            {
                // Each page can carry two scripts and blank ones are dropped. Because the list is
                // assigned only after every script has parsed, a failure in any script leaves the
                // empty list created above.
                DataWindowElements = ScreenXml?.Pages.EmptyIfNull()
                    .Select(x => (x, Scripts: new[] { x.DataWindowScript1, x.DataWindowScript2 }.WhereIsNotBlank().ToArray()))
                    .SelectMany(x => x.Scripts, (x, y) => (Abstraction: x, Script: y))
                    .SelectMany(x => DataWindowElementParser.Parse(x.Script), (x, y) => y)
                    .ToList() ?? new List<DataWindowElement>();
            }
            catch (Exception e)
            {
                e.Ignore();
            }
            await Yield();

            Dictionary<string, string> ScreenColumnSubjectsByColumn = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            Dictionary<string, string> ScreenColumnPresetIdsByColumn = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            HashSet<string> VisibleScreenColumns = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

            // Builds the three per-column tables that drive all later output; ScreenXml columns
            // contribute subjects only for columns that some DataWindow element makes visible.
            foreach (DataWindowElement DataWindowElement in DataWindowElements)
            {
                // Only column-type elements count, and elements whose Visible or Name matches the
                // two checked values are skipped.
                if (DataWindowElementTypes.Column.Equals(DataWindowElement.Type)
                    && DataWindowElement.Visible != a.dm.bzw()
                    && DataWindowElement.Name != a.dm.bzx())
                {
                    // The database column's parts are tried before the element name's parts.
                    string Column = GetColumnName(DataWindowElement.DatabaseColumn, DataWindowElement.Name);
                    if (Column.IsNotBlank())
                    {
                        VisibleScreenColumns.Add(Column);
                        // Later elements for the same column overwrite an earlier picklist id,
                        // while a blank id never erases one.
                        Set(ScreenColumnPresetIdsByColumn, Column, DataWindowElement.PicklistId);
                        foreach (ScreenXmlColumn ScreenXmlColumn in ScreenColumnsByNormalizedName[Column])
                        {
                            // When several XML columns map to the same column, the last non-blank
                            // subject is kept.
                            Set(ScreenColumnSubjectsByColumn, Column, ScreenXmlColumn.Subject);
                        }
                        await Yield();
                    }
                }
            }

            (FrozenDictionary<int, string> Columns, string FieldKind)[] MatterFieldColumns =
            [
                (MatterCustomFieldValueColumns.Strings, CustomFieldDefinitionPacketKind.TextLine),
                (MatterCustomFieldValueColumns.MultiStrings, CustomFieldDefinitionPacketKind.TextArea),
                (MatterCustomFieldValueColumns.Comments, CustomFieldDefinitionPacketKind.TextArea),
                (MatterCustomFieldValueColumns.Integers, CustomFieldDefinitionPacketKind.Integer),
                (MatterCustomFieldValueColumns.Money, CustomFieldDefinitionPacketKind.Money),
                (MatterCustomFieldValueColumns.Decimals, CustomFieldDefinitionPacketKind.Number),
                (MatterCustomFieldValueColumns.Dates, CustomFieldDefinitionPacketKind.DateTime),
                (MatterCustomFieldValueColumns.Bools, CustomFieldDefinitionPacketKind.CheckBox),
                (MatterCustomFieldValueColumns.Picklists, MigrationDbContextTables.CustomFieldPresetPacket),
                (MatterCustomFieldValueColumns.PicklistStrings, MigrationDbContextTables.CustomFieldPresetPacket)
            ];

            // Fields of a single-row screen hang off the matter table; fields of a multi-row
            // screen hang off the custom object whose id is ParentId.
            string Parent = MigrationDbContextTables.MatterPacket;
            if (IsMultiRow) Parent = ParentId;

            if (Include_CustomObjectDefinition.IsEnabled(false) && IsMultiRow)
            {
                Frame<CustomObjectDefinitionPacket> CustomObjectDefinition = new()
                {
                    Original =
                    {
                        Id = ParentId,
                        Subject = Input.Subject
                    }
                };
                // Emitted before the field packets, so the object they point to appears earlier in
                // the stream.
                yield return CustomObjectDefinition.Create();
                await Yield();
            }

            if (Include_MatterCustomFieldCategory.IsEnabled(false) && !IsMultiRow)
            {
                Frame<CustomFieldCategoryPacket> DefinitionCategory = new()
                {
                    Original =
                    {
                        Id = ParentId,
                        Subject = Input.Subject,
                        Parent =
                        {
                            Type = Parent
                        }
                    }
                };
                // The category id equals ParentId, which the participant packets below use to
                // refer to it.
                yield return DefinitionCategory.Create();
                await Yield();
            }

            // The column-group table pairs each column family with the kind its definitions get;
            // both picklist families use the preset table name as their kind.
            foreach ((FrozenDictionary<int, string> Columns, string FieldKind) in MatterFieldColumns)
            {
                foreach (string ColumnName in Columns.Values)
                {
                    PacketStatus Status = PacketStatus.Unknown;
                    // Built from the screen id and the column name, so one column gets the same id
                    // in its definition, presets and participant.
                    string FieldId = GetCustomFieldDefinitionId(Input.Id, ColumnName);
                    // A definition is written only for columns made visible by some DataWindow
                    // element.
                    if ((Include_MatterCustomFieldDefinition.Includes_Parent(Parent)
                        || (Include_CustomObjectCustomFieldDefinition.IsEnabled(false) && IsMultiRow))
                        && VisibleScreenColumns.Contains(ColumnName))
                    {
                        // Without a usable subject, the field id stands in as the subject. The
                        // packet is then marked Skip and gets the alternative description.
                        if (!ScreenColumnSubjectsByColumn.TryGetValue(ColumnName, out string? Subject1) || !Subject1.IsNotBlank()) Subject1 = FieldId;
                        if (Subject1 == FieldId) Status = PacketStatus.Skip;
                        Frame<CustomFieldDefinitionPacket> Definition = new()
                        {
                            Original =
                            {
                                Status = Status,
                                Id = FieldId,
                                Kind = FieldKind,
                                Subject = Subject1,
                                Description = Subject1 == FieldId ? a.dm.bzy() : a.dm.awi(),
                                Parent =
                                {
                                    Type = Parent
                                }
                            }
                        };
                        yield return Definition.Create();
                        await Yield();
                    }

                    if ((Include_MatterCustomFieldPreset.Includes_Parent(Parent)
                        || (Include_CustomObjectCustomFieldPreset.IsEnabled(false) && IsMultiRow))
                        && ScreenColumnPresetIdsByColumn.TryGetValue(ColumnName, out string? PresetId) && PresetId.IsNotBlank())
                    {
                        // Subjects are de-duplicated because each preset id is aggregated from the
                        // field id and the subject; a repeated subject would produce a repeated
                        // id.
                        List<string> Subjects = PicklistCache.ByIds[PresetId].Select(x => x.Subject).WhereIsNotBlank().Distinct().ToList();
                        foreach (string Subject in Subjects)
                        {
                            Frame<CustomFieldPresetPacket> Preset = new()
                            {
                                Original =
                                {
                                    Id = Frame.AggregateId(FieldId, Subject),
                                    Subject = Subject,
                                    CustomFieldDefinition =
                                    {
                                        Id = FieldId
                                    }
                                }
                            };
                            yield return Preset.Create();
                            await Yield();
                        }
                    }
                    // One participant is written per column in every group for single-row screens,
                    // linking field id to category id, and this branch does not consult
                    // visibility.
                    if (Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled(false) && !IsMultiRow)
                    {
                        Frame<CustomFieldCategoryParticipatingEntityPacket> Participant = new()
                        {
                            Original =
                            {
                                Id = FieldId,
                                CustomFieldCategory =
                                {
                                    Id = ParentId
                                },
                                Participant =
                                {
                                    Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                                    Id = FieldId
                                }
                            }
                        };
                        yield return Participant.Create();
                        await Yield();
                    }
                }
            }
        }

        /// <inheritdoc/>
        protected override IAsyncEnumerable<MatterCustomScreenDefinition> GetItemsAsync(CancellationToken Token)
        {
            // The cache is returned as the enumerable itself, and the token is not passed on.
            return Cache;
        }

        /// <summary>
        /// Normalises the key with GetColumnName and writes only when both the key and the value
        /// are non-blank. A later non-blank value replaces an earlier one, and blanks leave
        /// existing entries untouched.
        /// </summary>
        internal static void Set(IDictionary<string, string> Values, string OriginalColumnName, string NewValue)
        {
            string Column = GetColumnName(OriginalColumnName);
            if (Column.IsNotBlank() && NewValue.IsNotBlank()) Values[Column] = NewValue;
        }
    }
}
