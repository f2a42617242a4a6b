/*
 * Maps a legacy chart of accounts entry to a GL category packet when the GL category include is
 * enabled. It also stores the serialized input as source content.
 */
namespace UniversalMigrator.Extract.Omega.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Omega.Legacy;
using UniversalMigrator.Storage;

internal class GLChartOfAccountAgent
    : Agent<GLChartOfAccount, Include_Any>
{
    public required Include_GlCategory Include_GlCategory { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        GLChartOfAccount Input,
        QueryExtractorInputContext InputContext)
    {
        // A null legacy Id is replaced by a value built from the name Id, so the packet always
        // gets an id.
        var Id = Input.Id ?? nameof(Input.Id)!.api();
        var Description = Input.Subject;
        if (Include_GlCategory.IsEnabled())
        {
            // Active accounts become Draft and inactive ones WrittenOff. The account type text
            // goes into Subject, and the legacy Subject goes into Description.
            yield return new Frame<GlCategoryPacket>(
                Original: new()
                {
                    Status = Input.IsActive ? PacketStatus.Draft : PacketStatus.WrittenOff,
                    Id = Id,
                    Kind = nameof(GlCategoryPacket.Kind)!.awi(),
                    ReferenceCode = Input.ReferenceCode,
                    Subject = $"{Input.AccountType}",
                    Description = Description
                }
            )
            {
                Source = { Content = SerializeToString(Input) },
            }.Create();
        }
    }
}
