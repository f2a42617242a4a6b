/*
 * Finds or creates a Galnonix server user for each incoming user packet. A cached user whose email
 * matches the packet's email or name is reused. Otherwise a new user is added and placed in the
 * group named by GroupNames.PowerUsers. Nothing happens unless a default API client and that group
 * both exist.
 */
using System.Linq;
using System.Collections.Immutable;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

#nullable enable annotations
namespace UniversalMigrator.Inject.Galnonix.Agents;

internal class UserAgent : Agent<UserPacket, string, UserJson, Include_User>
{
    public required UniversalMigrator.Common.Galnonix.Agents.UserApiCache Users { protected get; init; }
    public required UniversalMigrator.Common.Galnonix.Agents.GroupApiCache Groups { protected get; init; }

    protected override async Task<UserJson> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        if (ApiClients.DefaultClient is { } Client1)
        {
            if (Groups.Values.Where(x => GroupNames.PowerUsers.Equals(x.Name)).FirstOrDefault() is { } PowerUserGroup)
            {
                var Final_Email = Input.Final.Email;
                var Final_UserName = StringExtensions.Coalesce(
                    new[] { Input.Final.Email, Input.Final.UserName! }.WhereIsNotBlank()
                );
                // If a cached user matches, it is reused. If none matches and the packet email is
                // blank, this throws. Otherwise it yields null, which leads to creating a new
                // user.
                var UserAlreadyOnServer =
                    Users.ById.Values.Where(x => x.EMail.AsText().Equals(Final_Email) || x.EMail.AsText().Equals(Final_UserName)).FirstOrDefault() is { } v1
                    ? v1
                    : Final_Email.IsBlank()
                    ? throw FrameExceptions.BlankIsInvalid(Input.Final.Email)
                    : null;
                if (UserAlreadyOnServer is null)
                {
                    var ReferenceCode = Input.Final.ReferenceCode_Computed(Input.Id);
                    // The computed reference code becomes the display name and the fee-name
                    // suffix. The user is disabled for any status other than Active.
                    var User = new UserJson()
                    {
                        DisplayName = ReferenceCode,
                        FullName = new PersonName(Input.Final.LastName, Input.Final.FirstName, Input.Final.MiddleName).Format().AsString(PersonNameFormats.FirstMiddleLast),
                        Password = Input.Final.Password_Computed(),
                        PasswordNeverExpires = true,
                        Disabled = Input.Final.Status != PacketStatus.Active,
                        EMail = Input.Final.Email,
                        CanRecordTime = true,
                        GLFeeName = $"{Constants.TimeAndFeeDefaultFeeNamePrefix}{ReferenceCode}",
                        Groups = [PowerUserGroup.Id]
                    };
                    // The user returned by the server becomes the result.
                    UserAlreadyOnServer = await Client1.User.AddAsync(User).DefaultAwait();
                }
                return UserAlreadyOnServer;
            }
        }
        // Reached when there is no default client or no power-user group, so callers receive null.
        return null!;
    }
}
