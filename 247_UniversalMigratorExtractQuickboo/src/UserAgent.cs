/*
 * Converts each QuickBooks employee into a user packet, but only when the user include flag is
 * enabled. Missing name, contact and number fields become empty strings. The raw record and its
 * view link are attached as the packet's source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal class UserAgent : Agent<EmployeeJson, Include_Any>
{
    public required Include_User Include_User { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EmployeeJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var id = Input.Id ?? "";
        if (Include_User.IsEnabled())
        {
            yield return new Frame<UserPacket>()
            {
                Original =
                {
                    Status        = (Input.IsActive ? PacketStatus.Active : PacketStatus.Deleted),
                    Id            = id,
                    ReferenceCode = Input.Identifier_EmployeeNumber ?? "",
                    FirstName     = Input.Name_First ?? "",
                    MiddleName    = Input.Name_Middle ?? "",
                    LastName      = Input.Name_Last ?? "",
                    Suffix        = Input.Name_Suffix ?? "",
                    Email         = Input.Email_Primary ?? "",
                    Phone         = Input.Phone_Primary ?? "",
                    Title         = Input.Name_Title ?? "",
                },
                Source =
                {
                    Content  = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                }
            }.WithMeta(Input).Create();
        }
    }
}
