/*
 * Extracts notes from a CenterBase source and turns each into a note packet attached to a matter
 * or contact. GetItemsAsync streams raw instances using the resolved note definition and its
 * fields, and ConvertItemAsync maps each instance's fields and picks its parent. A packet is
 * yielded only when either include setting accepts that parent's packet type.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;
using D = UniversalMigrator.Common.Diagnostics;

namespace UniversalMigrator.Extract.CenterBase.Agents
{
    internal class NoteAgent : DefinitionAgentBase<Include_Any>
    {
        public required UniversalMigrator.Agents.Include_ContactNote Include_ContactNote { protected get; init; }
        public required UniversalMigrator.Agents.Include_MatterNote Include_MatterNote { protected get; init; }
        public required ResolvedNoteDefinitionCache Definition { protected get; init; }

        protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token) =>
            ExtractItemsAsync(Definition.Value, Definition.Fields, Token: Token);

        protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
        {
            var matId = Input.Id ?? null!;
            // The id is required. The null-forgiving coalesce only quiets the nullability check,
            // so the assert carries the real rule.
            D.Assert(matId != null);
            var def = Definition.Value?.Fields;
            // Without resolved field mappings no value can be read, so the note yields nothing.
            if (def is not null)
            {
                var contactId = GetContactId(Input.TryGetString(def.ContactId));
                var matterId = GetMatterId(Input.TryGetString(def.MatterId));
                var userId = Input.TryGetString(def.UserId);
                // Candidates are listed matter first, then contact. Each id travels with its
                // packet table, so the parent reference names the matching type.
                var (parentId, parentPacketName) = new[]
                {
                    (matterId, MigrationDbContextTables.MatterPacket),
                    (contactId, MigrationDbContextTables.ContactPacket),
                }.FirstValidOrBlank();

                // A note whose parent type neither include setting accepts is dropped and produces
                // no packet.
                if (Include_ContactNote.Includes_Parent(parentPacketName) || Include_MatterNote.Includes_Parent(parentPacketName))
                {
                    var desc = Input.TryGetString(def.Description).Coalesce();

                    var mat = new Frame<NotePacket>();
                    mat.Original.Id = matId;
                    mat.Original.Description = TextMember.FromText(desc);
                    mat.Original.Parent = PolymorphicIds.From(parentId, parentPacketName);
                    mat.Original.Created.At = Input.TryGetDateTimeOffset(def.Created_At);
                    mat.Original.Created.By = Input.TryGetString(def.Created_By).Coalesce().FromUser();
                    mat.Original.Updated.At = Input.TryGetDateTimeOffset(def.Updated_At);
                    // The raw instance and its view URL are kept beside the mapped values.
                    mat.Source.Content = Serialize(Input);
                    mat.Source.View_Url = GetViewUrl(Input);
                    yield return mat.Create();
                }
            }
        }
    }
}
