/*
 * Turns one legacy practice area into a practice area packet when that include is enabled. The
 * packet is active according to IsActive, and the department's name fills its description.
 */
namespace UniversalMigrator.Extract.ValmeTia.Agents;

internal class PracticeAreaAgent : Agent<Legacy.PracticeArea, Include_Any>
{
    public required Include_PracticeArea Include_PracticeArea { protected get; init; }
    public required Caching.DepartmentCache Departments { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.PracticeArea Input, QueryExtractorInputContext InputContext)
    {
        var pId = Input.Id;

        if (Include_PracticeArea.IsEnabled())
        {
            // The department's Subject text fills Description. An unknown DepartmentId leaves
            // Description empty.
            var dep = Departments.ByIds[Input.DepartmentId].FirstOrDefault()?.Subject ?? string.Empty;
            var pa = new Storage.Frame<Storage.PracticeAreaPacket>()
            {
                Original =
                {
                    Status = Input.IsActive ? Storage.PacketStatus.Active : Storage.PacketStatus.Inactive,
                    Id = pId,
                    Subject = Input.Subject,
                    Description = dep,
                },
            }.Create();
            yield return pa;
        }
    }
}
