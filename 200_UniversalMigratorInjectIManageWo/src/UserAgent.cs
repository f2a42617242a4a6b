/*
 * Matches a user packet to an existing library user or, failing that, creates one, with each step
 * gated by its own flag. When the packet already has a result Id, nothing is done and null is
 * returned. Merging loads the library's users and matches them by email, then by user name.
 * Creation runs only when no match was found, and it posts an add command through the admin
 * endpoint.
 */
using a;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using Framework;
namespace UniversalMigrator.Inject.IManageWork.Agents
{
    internal class UserAgent : Agent<UserPacket, LibraryUserJson, Include_User>
    {
        public required Merge_Users Merge_Users { protected get; init; }
        public required Create_Users Create_Users { protected get; init; }

        protected override int Maximum_Concurrent_Groups()
        {
            return AgentConcurrency.None;
        }

        protected override async Task<LibraryUserJson?> InjectItemAsync(Frame<UserPacket> Input, AgentContext Context)
        {
            LibraryUserJson ret = null;
            if (Input.Result.Id.IsBlank())
            {
                Context.Logger.LogFlag(this.Merge_Users);
                if (this.Merge_Users.IsEnabled() && ret is null)
                {
                    List<LibraryUserJson>? s = new();
                    // The admin endpoint is tried first, and the ordinary endpoint is asked only
                    // if that left the list empty. Failures from either endpoint are swallowed, so
                    // if both fail the list stays empty and no match is made.
                    foreach (var e in new LibraryUserEndpointBase[] 
                    {
                        Context.ApiClient.AdminLibraryUser,
                        Context.ApiClient.LibraryUser
                    })
                    {
                        try
                        {
                            if (s.IsEmpty())
                            {
                                s = await e.ListAsync(
                                    Context.User.Customer_Id,
                                    Context.Library.Id).ToListAsync().DefaultAwait();
                            }
                        }
                        catch 
                        {
                        }
                    }
                    if (ret is null && Input.Final.Email.IsNotBlank())
                    {
                        // Email is compared ignoring case; a packet with a blank email skips
                        // straight to the user-name match.
                        ret = s.Where(x => string.Equals(x.Email, Input.Final.Email, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                    }
                    if (ret is null && Input.Final.UserName.IsNotBlank())
                    {
                        // A candidate needs a non-blank UserId before its User_Id text is compared
                        // with the packet's UserName.
                        ret = s.Where(x => x.UserId.IsNotBlank() && x.User_Id.AsText().Equals(new[] { Input.Final.UserName })).FirstOrDefault();
                    }
                    s = null;
                }
                Context.Logger.LogFlag(this.Create_Users);
                if (this.Create_Users.IsEnabled() && ret is null)
                {
                    // The user name must not be blank, and Kind must be one of the three listed
                    // values. Both are checked before the add command is built.
                    Input.Final.UserName.AssertBlankIsInvalid(l.bl.ua);
                    this.StorageAccess.AssertIfInvalid(Input, x => x.Final.Kind, x => x.Final.Kind, new[] {
                        l.bl.rq,
                        UserPacketKind.Internal,
                        UserPacketKind.External,
                    });
                    // The user name serves as both Id and User_Id_Ex. Logon is allowed only for
                    // Active packets, the password never expires and no password change is forced.
                    var e = new AddLibraryUserCommand
                    {
                        Id = Input.Final.UserName,
                        User_Id_Ex = Input.Final.UserName,
                        Email = Input.Final.Email,
                        Full_Name = Input.Final.FullName_Computed(),
                        Is_External = Input.Final.Kind.AsText().Equals(new[] { UserPacketKind.External } ),
                        Allow_Logon = Input.Final.Status == PacketStatus.Active,
                        User_Password = Input.Final.Password_Computed(),
                        Password_Never_Expire = true,
                        Force_Password_Change = false,
                        Role_Alias = l.bl.ub,
                        Preferred_Library = Context.Library.Id,
                    };
                    ret = await Context.ApiClient.AdminLibraryUser.AddAsync(
                        Context.User.Customer_Id,
                        Context.Library.Id,
                        e).DefaultAwait();
                }
            }
            return ret;
        }
    }
}
