using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticeEvolve.Agents;

internal class DocumentPacketAgent : Agent<
    DocumentPacket,
    Include_Any>
{
    public required Include_PhysicalFolder Include_PhysicalFolder
    {
        protected get;
        init;
    }
    public required ClientCache Clients
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        DocumentPacket Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id.GetDocumentPacketId();

        if (Include_PhysicalFolder.IsEnabled())
        {
            var Status = GetPacketStatus(Input.IsDeleted);
            var (ParentId, ParentTable) = PolymorphicIds.FirstValidOrBlank(
            [
                (Input.MatterId.GetMatterId(), MigrationDbContextTables.MatterPacket),
                ((Clients.ById.TryGetValue(Input.ClientId)?.EntityId).GetEntityId(), MigrationDbContextTables.ContactPacket),
            ]);

            yield return new Frame<PhysicalFolderPacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.ReferenceCode,
                    Subject = Input.Subject,
                    Description = Input.Description,
                    Location = Input.Location,
                    Parent = ParentId.From(ParentTable),
                    Created =
                    {
                        At = Input.Created_At.WithTimeZone(TargetTimeZone),
                        By = GetUserId_ByUserName(Input.Created_By_UserName).FromUser(),
                    },
                    Updated =
                    {
                        At = Input.Updated_At.WithTimeZone(TargetTimeZone),
                        By = GetUserId_ByUserName(Input.Updated_By_UserName).FromUser(),
                    },
                },
            }.Create();
        }
    }
}
