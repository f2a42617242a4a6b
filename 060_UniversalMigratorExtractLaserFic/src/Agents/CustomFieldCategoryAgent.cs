/*
 * Turns each legacy custom field category into one migration packet for each parent table that the
 * include options ask for.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using CustomFieldCategoryPacket = UniversalMigrator.Storage.CustomFieldCategoryPacket;


namespace UniversalMigrator.Extract.LaserFiche.Agents;

internal class CustomFieldCategoryAgent
    : Agent<Legacy.CustomFieldCategory, UniversalMigrator.Agents.Include_Any>
    {
        public required UniversalMigrator.Agents.Include_DocumentFileCustomFieldCategory Include_DocumentFileCustomFieldCategory { protected get; init; }
        public required UniversalMigrator.Agents.Include_DocumentFileVersionCustomFieldCategory Include_DocumentFileVersionCustomFieldCategory { protected get; init; }
        public required UniversalMigrator.Agents.Include_DocumentFolderCustomFieldCategory Include_DocumentFolderCustomFieldCategory { protected get; init; }


        protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CustomFieldCategory Input,
            QueryExtractorInputContext InputContext)
        {
            // Each of the three parent kinds gets its own copy of the category, with the table
            // name as the ID prefix. One legacy category can therefore yield up to three packets,
            // each with a distinct ID.
            var ParentTables = new[]
            {
                MigrationDbContextTables.DocumentFilePacket,
                MigrationDbContextTables.DocumentFileVersionPacket,
                MigrationDbContextTables.DocumentFolderPacket,
            };
            foreach (var ParentTable in ParentTables)
            {
                // A table is kept if any of the three include options includes it as a parent, not
                // only the option named for that table. When none of them do, nothing is yielded
                // for that table.
                if (Include_DocumentFileCustomFieldCategory.Includes_Parent(ParentTable) ||
                    Include_DocumentFileVersionCustomFieldCategory.Includes_Parent(ParentTable) ||
                    Include_DocumentFolderCustomFieldCategory.Includes_Parent(ParentTable))
                {
                    yield return new Frame<CustomFieldCategoryPacket>
                        {
                            Original =
                            {
                                Id = GetCustomFieldCategoryId(ParentTable, Input.Id),
                                Subject = Input.Subject,
                                Description = Input.Description,
                            },
                        }
                        .Create();
                }
            }
        }
    }
