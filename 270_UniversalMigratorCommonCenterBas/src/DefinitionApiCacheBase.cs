/*
 * Caches the field definitions of one object definition, keyed by string, and derives typed views
 * of them. InitializeAsync first resolves the definition's id from its name through TableNames. It
 * then runs the base initialization, and the overridden GetValuesAsync draws the fields for that
 * id from TableFields. Finally, InitializeFields groups the fields by data type, collects the
 * lookup fields with the table each one targets, and picks well-known fields such as name, subject
 * or owner by label. Subclasses can widen those label sets through the virtual label methods.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.CenterBase;
namespace UniversalMigrator.Common.CenterBase
{
    public abstract class DefinitionApiCacheBase : DictionaryApiCache<string, FieldDefinitionJson>
    {
        public string? ObjectDefinition_TypeName { get; }
        /// <summary>
        /// Stays null when the type name isn't found in TableNames, and in that case GetValuesAsync
        /// yields no fields.
        /// </summary>
        public long? ObjectDefinition_TypeId { get; private set; }
        /// <summary>
        /// Both sources are required at construction and readable only by subclasses. TableNames
        /// maps names to ids and ids back to names, and TableFields holds fields per definition id.
        /// </summary>
        public required ObjectDefinitions_ByDefinitionName TableNames { protected get; init; }
        public required DefinitionFields_ByObjectDefinitionId TableFields { protected get; init; }
        protected DefinitionApiCacheBase(UniversalMigrator.Connectivity.CenterBase.DefaultObjectDefinition Definition)
        {
            ObjectDefinition_TypeName = Definition.Name;
        }
        protected DefinitionApiCacheBase(string ModelName)
        {
            ObjectDefinition_TypeName = ModelName;
        }
        /// <summary>
        /// These views start empty and are filled only by InitializeFields, so reading them before
        /// InitializeAsync finishes gives empty results.
        /// </summary>
        public ILookup<FieldDefinitionDataType, FieldDefinitionJson> Fields_ByType { get; private set; } = ILookups<FieldDefinitionDataType, FieldDefinitionJson>.Empty;
        public ImmutableList<FieldDefinitionJson> Lookups { get; private set; } = ImmutableList.Create<FieldDefinitionJson>();
        public ILookup<long, FieldDefinitionJson> Lookups_ByTableId { get; private set; } = ILookups<long, FieldDefinitionJson>.Empty;
        public ILookup<string, FieldDefinitionJson> Lookups_ByTableName { get; private set; } = ILookups<string, FieldDefinitionJson>.Empty;
        public ImmutableList<FieldDefinitionJson> Lookups_Referencing_Contacts { get; private set; } = ImmutableList.Create<FieldDefinitionJson>();
        public ImmutableList<FieldDefinitionJson> Lookups_Referencing_Users { get; private set; } = ImmutableList.Create<FieldDefinitionJson>();
        public ImmutableList<FieldDefinitionJson> Lookups_Referencing_Matters { get; private set; } = ImmutableList.Create<FieldDefinitionJson>();
        public ImmutableList<FieldDefinitionJson> Lookups_Referencing_Bills { get; private set; } = ImmutableList.Create<FieldDefinitionJson>();
        /// <summary>
        /// Each stays null until InitializeFields finds a field with a matching label, and remains
        /// null if none matches.
        /// </summary>
        public FieldDefinitionJson? Field_IsInactive { get; private set; } = null!;
        public FieldDefinitionJson? Field_Name { get; private set; } = null!;
        public FieldDefinitionJson? Field_Class { get; private set; } = null!;
        public FieldDefinitionJson? Field_Subject { get; private set; } = null!;
        public FieldDefinitionJson? Field_Description { get; private set; } = null!;
        public FieldDefinitionJson? Field_DisplayNumber { get; private set; } = null!;
        public FieldDefinitionJson? Field_Created_At { get; private set; } = null!;
        public FieldDefinitionJson? Field_Updated_At { get; private set; } = null!;
        public FieldDefinitionJson? Field_Created_By { get; private set; } = null!;
        public FieldDefinitionJson? Field_Owner { get; private set; } = null!;
        public FieldDefinitionJson? Field_LegacyId { get; private set; } = null!;
        /// <summary>
        /// Builds a new array from the current values each time it is read.
        /// </summary>
        public ImmutableArray<FieldDefinitionJson> Fields => Values.ToImmutableArray();
        /// <summary>
        /// Label candidates for Field_Name; an override can return more labels to match other
        /// naming.
        /// </summary>
        protected virtual string[] Field_Name_Labels()
        {
            List<string> x = new List<string>();
            x.Add(als.statics.String_Name);
            return x.ToArray();
        }
        protected virtual string[] Field_Subject_Labels()
        {
            return [als.statics.String_Subject];
        }
        protected virtual string[] Field_Class_Labels()
        {
            return [als.statics.String_Class];
        }
        protected virtual string[] Field_Description_Labels()
        {
            return [als.statics.String_Description];
        }
        /// <summary>
        /// Two labels, so a field labelled with either the display number string or the client
        /// matter number string can be chosen.
        /// </summary>
        protected virtual string[] Field_DisplayNumber_Labels()
        {
            List<string> x = new List<string>();
            x.Add(als.statics.String_DisplayNumber);
            x.Add(als.statics.String_ClientMatterNumber);
            return x.ToArray();
        }
        protected virtual string[] Field_LegacyId_Labels()
        {
            return [als.statics.String_LegacyId];
        }
        /// <summary>
        /// Must run after Values is filled, since every view below is derived from it.
        /// </summary>
        protected virtual void InitializeFields()
        {
            Fields_ByType = Values.ToLookup(x => x.DataType);
            Lookups = Fields_ByType[FieldDefinitionDataType.Lookup].ToImmutableList();
            // Groups the lookup fields by the id of the object definition they point to.
            Lookups_ByTableId = Lookups.ToLookup(x => x.DataType_IsLookup_ObjectDefinitionId);
            // Translates that id to the first name TableNames holds for it; an id with no name
            // gives a null key.
            Lookups_ByTableName = Lookups.ToLookup(x => TableNames.ByValues[x.DataType_IsLookup_ObjectDefinitionId].FirstOrDefault()!);
            // Indexing an ILookup with a missing key returns an empty sequence, so these lists are
            // empty when no lookup targets that table.
            Lookups_Referencing_Contacts = Lookups_ByTableName[(ProtectedObjectDefinitionNames.Contacts)].ToImmutableList();
            Lookups_Referencing_Users = Lookups_ByTableName[(ProtectedObjectDefinitionNames.Users)].ToImmutableList();
            Lookups_Referencing_Matters = Lookups_ByTableName[(ProtectedObjectDefinitionNames.Matters)].ToImmutableList();
            Lookups_Referencing_Bills = Lookups_ByTableName[(ProtectedObjectDefinitionNames.Bills)].ToImmutableList();
            // ??= keeps a field that was already found, so a second run only fills fields that are
            // still null. FirstOrDefault takes the first match, or null when there is none.
            Field_IsInactive ??= Values.WhereLabel(als.statics.String_IsInactive).FirstOrDefault();
            Field_Name ??= Values.WhereLabel(Field_Name_Labels()).FirstOrDefault();
            Field_Subject ??= Values.WhereLabel(Field_Subject_Labels()).FirstOrDefault();
            Field_Class ??= Values.WhereLabel(Field_Class_Labels()).FirstOrDefault();
            Field_Description ??= Values.WhereLabel(Field_Description_Labels()).FirstOrDefault();
            Field_DisplayNumber ??= Values.WhereLabel(Field_DisplayNumber_Labels()).FirstOrDefault();
            Field_Created_At ??= Values.WhereLabel(als.statics.String_Created_At).FirstOrDefault();
            Field_Updated_At ??= Values.WhereLabel(als.statics.String_Updated_At).FirstOrDefault();
            Field_Created_By ??= Values.WhereLabel(als.statics.String_Created_By).FirstOrDefault();
            Field_Owner ??= Values.WhereLabel(als.statics.String_Owner).FirstOrDefault();
            Field_LegacyId ??= Values.WhereLabel(Field_LegacyId_Labels()).FirstOrDefault();
        }
        protected override async System.Threading.Tasks.Task InitializeAsync()
        {
            // The id is resolved before base initialization because GetValuesAsync reads it to
            // choose which fields to load.
            ObjectDefinition_TypeId = TableNames.ById.TryGetValue(ObjectDefinition_TypeName);
            await base.InitializeAsync().DefaultAwait();
            // Runs last so the derived views see the loaded values.
            InitializeFields();
        }
        protected override async IAsyncEnumerable<FieldDefinitionJson> GetValuesAsync()
        {
            // Without a resolved id the sequence is simply empty rather than failing.
            if (ObjectDefinition_TypeId is { } TypeId)
                foreach (var Value in TableFields.ByIds[TypeId])
                    yield return Value;
        }
    }
}
