/*
 * Sends custom field definition packets to a SimpleLaw API, with no concurrent groups. The filter
 * keeps only frames whose parent type is one of the two included definition sets. Each frame's
 * stored parent type and field kind are mapped to API enums, and its subject is checked for blanks
 * before the request is built. A frame with no stored result id is first matched against the
 * definitions read through Values and inserted only if nothing matches. A frame that has an id is
 * updated.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.SimpleLaw;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.SimpleLaw.Agents;
using Tables = UniversalMigrator.Storage.MigrationDbContextTables;
using FieldKind = UniversalMigrator.Storage.CustomFieldDefinitionPacketKind;

namespace UniversalMigrator.Inject.SimpleLaw.Agents
{
    internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionPacket, Include_Any, object>
    {
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

        public required CustomFieldDefinitionApiQuery Values { protected get; init; }

        protected override global::System.Linq.IQueryable<global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CustomFieldDefinitionPacket>> ActionPlanBuilder_ApplyFilter(global::System.Linq.IQueryable<global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CustomFieldDefinitionPacket>> DbSet)
        {
            // The base filter runs first, so its restrictions still apply before the frames are
            // narrowed to contact and matter definition parents.
            var results = base.ActionPlanBuilder_ApplyFilter(DbSet);

            return results.WhereParentTypeIn([Include_ContactCustomFieldDefinition, Include_MatterCustomFieldDefinition]);
        }

        protected override int Maximum_Concurrent_Groups() => AgentConcurrency.None;

        protected override async System.Threading.Tasks.Task<global::System.Object?> InjectItemAsync(global::UniversalMigrator.Storage.Frame<global::UniversalMigrator.Storage.CustomFieldDefinitionPacket> Input, global::UniversalMigrator.Agents.ConcurrentInjectorAgent9Context Context, global::UniversalMigrator.Connectivity.SimpleLaw.ApiClient ApiClient)
        {
            CustomFieldDefinitionJson? result = null;

            // Only contact and matter parents are accepted. Any other stored parent type throws
            // InvalidEnum, which names the two allowed values.
            var parentTypeAsEnum = Input.Final.Parent.Type switch
            {
                var t when t.AsText().Equals(Tables.ContactPacket) => CustomFieldDefinitionJsonParentType.Contact,
                var t when t.AsText().Equals(Tables.MatterPacket) => CustomFieldDefinitionJsonParentType.Matter,
                _ => throw StorageAccess.InvalidEnum(Input, Input.Final.Parent.Type, x => x.Final.Parent.Type, Tables.ContactPacket, Tables.MatterPacket),
            };
            // Most kinds are field kind constants, but three are table names. The preset table
            // maps to Select, the user table to UserId, and the contact table to EntityId, so
            // fields that point at other records get reference types.
            var kindAsType = Input.Final.Kind switch
            {
                var k when k.AsText().Equals(FieldKind.CheckBox) => CustomFieldDefinitionJsonDataType.Checkbox,
                var k when k.AsText().Equals(FieldKind.CheckBoxList) => CustomFieldDefinitionJsonDataType.MultiSelect,
                var k when k.AsText().Equals(FieldKind.Date) => CustomFieldDefinitionJsonDataType.Date,
                var k when k.AsText().Equals(FieldKind.DateTime) => CustomFieldDefinitionJsonDataType.DateTimeLocal,
                var k when k.AsText().Equals(FieldKind.Integer) => CustomFieldDefinitionJsonDataType.NumberInteger,
                var k when k.AsText().Equals(FieldKind.Money) => CustomFieldDefinitionJsonDataType.Currency,
                var k when k.AsText().Equals(FieldKind.Number) => CustomFieldDefinitionJsonDataType.NumberDecimal,
                var k when k.AsText().Equals(Tables.CustomFieldPresetPacket) => CustomFieldDefinitionJsonDataType.Select,
                var k when k.AsText().Equals(FieldKind.TextArea) => CustomFieldDefinitionJsonDataType.TextLarge,
                var k when k.AsText().Equals(FieldKind.TextLine) => CustomFieldDefinitionJsonDataType.TextSmall,
                var k when k.AsText().Equals(FieldKind.Time) => CustomFieldDefinitionJsonDataType.TimeLocal,
                var k when k.AsText().Equals(FieldKind.TimeSpan) => CustomFieldDefinitionJsonDataType.Duration,
                var k when k.AsText().Equals(Tables.UserPacket) => CustomFieldDefinitionJsonDataType.UserId,
                var k when k.AsText().Equals(Tables.ContactPacket) => CustomFieldDefinitionJsonDataType.EntityId,
                _ => throw StorageAccess.InvalidEnum(Input, Input.Final.Kind, x => x.Final.Kind, FieldKind.CheckBox, FieldKind.CheckBoxList, FieldKind.Date, FieldKind.DateTime, FieldKind.Integer, FieldKind.Money, FieldKind.Number, FieldKind.TextArea, FieldKind.TextLine, FieldKind.Time, FieldKind.TimeSpan, Tables.UserPacket, Tables.ContactPacket),
            };
            // The subject is both the field name sent to the API and the key used to match
            // existing definitions, so a blank subject is rejected.
            var subject = Input.Final.Subject;
            if (subject.IsBlank())
                throw FrameExceptions.BlankIsInvalid(subject);

            // Field order comes from DisplayOrder_Computed rather than a stored column.
            var Json = new CustomFieldDefinitionRequestJson()
            {
                Parent_Type = parentTypeAsEnum,
                Field_Order = Input.Final.DisplayOrder_Computed(),
                Field_Type = kindAsType,
                Field_Name = subject,
                Field_Description = Input.Final.Description
            };

            // One request is built here and used by both the insert and the update branch.
            var req = Json.WithMeta(Input, this.UserResults).AsDataReqest();
            // A blank result id means this frame has not been linked to a remote definition yet.
            if (Input.Result.Id.IsBlank())
            {
                // All existing definitions are read, and a match needs the same name, parent type
                // and data type. For example, an existing Matter TextSmall field named "Case Ref"
                // is only reused for a TextLine packet on a matter whose subject is "Case Ref".
                // Any difference leads to an insert.
                var values = await Values.ToListAsync().DefaultAwait();
                result ??= values.Where(x => x.FieldName.AsText().Equals(subject)
                    && x.ParentType == parentTypeAsEnum
                    && x.FieldDataType == kindAsType).FirstOrDefault();
                // The insert runs only when no existing definition matched.
                result ??= await ApiClient.CustomFieldDefinition.InsertAsync(req).DefaultAwait();
            }
            else
                result ??= await ApiClient.CustomFieldDefinition.UpdateAsync(Input.Result.Id, req).DefaultAwait();

            // The result is the matched, inserted or updated definition.
            return result;
        }
    }
}
