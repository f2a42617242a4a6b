/*
 * Turns each legacy matter note into one note frame attached to its matter, but only when the
 * matter-note include switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ClinicCases.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ClinicCases.Agents
{
    class MatterNoteAgent : Agent<MatterNote, Include_Any>
    {
        public required Include_MatterNote Include_MatterNote { protected get; init; }
        public required UserCache_ByUsername UserCache_ByUsername { protected get; init; }

        protected override async IAsyncEnumerable<object?> ConvertItemAsync(MatterNote Input, QueryExtractorInputContext InputContext)
        {
            if (Include_MatterNote.IsEnabled())
            {
                // The note id joined with the matter-note suffix.
                var Id = Frame.AggregateId($"{Input.Id}", SUFFIX_MATTERNOTE);
                // Unlike journal comment notes, this frame keeps the updated time and stores the
                // whole input record, serialized, as its source content.
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = Id,
                        Description = TextMember.FromText(Input.Description),
                        Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket),
                        Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value), By = PolymorphicIds.FromUser(GetUserIdByUserName(Input.UserName, UserCache_ByUsername)) },
                        Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) },
                    },
                    Source = { Content = SerializeToString(Input) },
                }.Create();
            }
        }
    }
}
