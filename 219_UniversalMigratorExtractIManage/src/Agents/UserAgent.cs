/*
 * Emits one UserPacket frame per legacy user when Include_User is enabled, reading users from the
 * injected cache instead of querying a database. The phone and extension are joined into one
 * string, and the full name is split into first, middle and last parts.
 */
namespace UniversalMigrator.Extract.IManage.Agents;

internal class UserAgent : Agent<Legacy.User, Include_Any>
{
    public required Include_User Include_User { protected get; init; }
    
    public required Legacy.UserCache Cache { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.User Input, QueryExtractorInputContext InputContext)
    {
        var id = GetUserId(Input.Id);

        if (Include_User.IsEnabled())
        {
            var phone = Input.Phone.TrimSafe();

            // The extension is appended only when it is not blank. For example, phone "5550100"
            // with extension "12" becomes "5550100 Ext: 12".
            if (Input.Extension.IsNotBlank())
            {
                phone += $" Ext: {Input.Extension}";
            }

            // UserPacket.ParseName does the splitting, and its three out values fill the name
            // fields of the packet.
            UserPacket.ParseName(
                Input.FullName,
                out var firstName,
                out var middleName,
                out var lastName);
            
            yield return new Frame<UserPacket>
            {
                Original =
                {
                    Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive,
                    Id = id,
                    FirstName = firstName,
                    MiddleName = middleName,
                    LastName = lastName,
                    Email = Input.Email,
                    Phone = phone,
                },
            }.Create();
        }
    }

    /// <summary>
    /// The cache itself is the item sequence, so the users are whatever the cache enumerates.
    /// </summary>
    protected override IAsyncEnumerable<Legacy.User> GetItemsAsync(CancellationToken Token) =>
        Cache!;
}
