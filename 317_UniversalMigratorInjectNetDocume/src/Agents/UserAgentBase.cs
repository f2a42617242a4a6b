/*
 * Injects one user packet into the repository of the current cabinet scope and returns the
 * resulting user JSON. It checks the packet's kind and e-mail, then looks for a repository member
 * with that e-mail. If none is found, it adds an account found by e-mail to the repository or
 * creates a new one. It returns null without calling the API when the cabinet scope or the cached
 * user system info is missing.
 */
using System;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

internal class UserAgentBase
    : Agent<UserPacket, UserJson
    , Include_User>
{
    /// <summary>
    /// Supplies the per-field name length limits used when a new account is created; it must be set
    /// when the agent is constructed.
    /// </summary>
    public required SystemInfoApiCache SystemInfo { protected get; init; }

    protected override int Maximum_Concurrent_Groups()
    {
        return AgentConcurrency.None;
    }

    protected override async Task<UserJson?> InjectItemAsync(Frame<UserPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
    {
        UserJson? RecipientAppendix = null;

        CabinetJson? Scope = this.Scope.Value;

        // Null when the cache holds no value, which skips all injection work below.
        UserSystemInfoJson? ScopeUserSystemInfo = (SystemInfo.Value)?.Users;

        if
        (
            Scope != null
            &&
            ScopeUserSystemInfo != null
        )
        {
            string Final_Kind = Input.Final.Kind;

            // Checks the packet kind against the three accepted values: Raw, Internal and
            // External.
            StorageAccess.AssertIfInvalid(Input, static x => x.Final.Kind, x => x.Final.Kind, [UserPacketKind.Raw, UserPacketKind.Internal, UserPacketKind.External]);

            bool Final_ExternalUser = false;

            // Only External marks an external user; Raw is rewritten to Internal here, so a Raw
            // packet is reported as Internal in the kind-mismatch error below.
            if (Final_Kind == UserPacketKind.External)
            {
                Final_ExternalUser = true;
            }
            else
            {
                Final_Kind = UserPacketKind.Internal;
            }

            string? Final_Email = Input.Final.Email;

            if (RecipientAppendix == null && Final_Email.IsBlank())
            {
                StorageAccess.AssertIfBlank(Input, Input.Final.Email, x => x.Final.Email);
            }

            EmailAddress? Final_EmailAddress = Final_Email.Parse().AsEmailAddresses().GetValue().FirstOrDefault();

            // The first parsed address must match the raw text exactly, so input whose parsed
            // Address differs from the stored string is reported as invalid.
            if (Final_EmailAddress == null || Final_EmailAddress.Address != Final_Email)
            {
                StorageAccess.AssertInvalidValue(Input, static x => x.Final.Email, x => x.Final.Email);
            }

            bool Final_ExistingUser = false;

            if (RecipientAppendix == null)
            {
                //Search for an existing user account by e-mail

                Context.Logger.Information(Strings.Agents_UserAgent_Debug_NetDocuments_FindUserProfile);

                UserListResponse RecipientAppendices = await AgentContext.ApiClient.User.ListAsync(new UserListRequest
                {
                    RepositoryId = Scope.RepositoryId
                }).DefaultAwait();

                // The match on e-mail ignores case, against the
                // repository's member list.
                RecipientAppendix = RecipientAppendices.Members()
                    .Where(x => string.Equals(x.Email, Final_Email, StringComparison.OrdinalIgnoreCase))
                    .FirstOrDefault();

                if (RecipientAppendix != null)
                {
                    Final_ExistingUser = true;

                    Context.Logger.Information(Strings.Agents_UserAgent_Debug_ExistingNetDocumentsUser);

                    // This equality means the kinds disagree: for an External packet
                    // (Final_ExternalUser true), an existing internal member (IsInternal true)
                    // throws, and likewise an external member for an internal packet.
                    if (RecipientAppendix.IsInternal == Final_ExternalUser)
                    {
                        string? Final_Kind_Debug = AgentHelpers.GetUserPacketKind(!RecipientAppendix.IsInternal);

                        throw new InvalidDataException(String.Format(Strings.Agents_UserAgent_Error_DestinationKind
                            , Final_Kind_Debug
                            , Final_Kind
                            , Strings.Agents_UserAgent_Error_CriticalRecoveryOptionDisabled));
                    }
                }
                else
                {
                    Context.Logger.Information(Strings.Agents_UserAgent_Debug_NoExistingNetDocumentsUser);
                }
            }

            if (RecipientAppendix == null)
            {
                Context.Logger.Information(Strings.Agents_UserAgent_Debug_GetUserCabinetName);

                // This second lookup searches for the e-mail outside the repository member list
                // and finds accounts that are not yet members.
                EmailUserJson? NetDocumentsUser = await AgentContext.ApiClient.User.GetUserAsync(Final_Email).DefaultAwait();

                if (NetDocumentsUser != null)
                {
                    Context.Logger.Information(Strings.Agents_UserAgent_Debug_CabinetNameDetails);

                    // This minimal record holds the account's Guid and e-mail and is returned
                    // unchanged if adding the account to the repository throws, because that
                    // exception is ignored.
                    RecipientAppendix = new UserJson
                    {
                        Guid = NetDocumentsUser.Id,
                        Email = Final_Email
                    };

                    try
                    {
                        RecipientAppendix = await AgentContext.ApiClient.User.AddExistingAsync(new UserAddExistingRequest
                        {
                            RepositoryId = Scope.RepositoryId,
                            UserId = NetDocumentsUser.Id,
                            External = Final_ExternalUser
                        }).DefaultAwait();
                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                    }
                }
                else
                {
                    Context.Logger.Information(Strings.Agents_UserAgent_Debug_CreateNetDocumentsUserAccount);

                    // The names are shortened to the lengths in the system info. A blank first or
                    // last name falls back to the placeholder, so both are always sent.
                    string? Final_FirstName_Ellipsized = Input.Final.FirstName_Computed().Ellipsize(ScopeUserSystemInfo.FirstNameLength);
                    string? Final_MiddleName_Ellipsized = Input.Final.MiddleName.Ellipsize(ScopeUserSystemInfo.MiddleNameLength);
                    string? Final_LastName_Ellipsized = Input.Final.LastName_Computed().Ellipsize(ScopeUserSystemInfo.LastNameLength);

                    if (Final_FirstName_Ellipsized.IsBlank())
                    {
                        Final_FirstName_Ellipsized = VirtualRecords.UNKNOWN_NAME;
                    }

                    if (Final_LastName_Ellipsized.IsBlank())
                    {
                        Final_LastName_Ellipsized = VirtualRecords.UNKNOWN_NAME;
                    }

                    // With a one-character limit, the first character replaces the shortened
                    // value, e.g. "Anne" becomes "A".
                    if
                    (
                        ScopeUserSystemInfo.MiddleNameLength == 1
                        &&
                        Input.Final.MiddleName.Length > 0
                    )
                    {
                        Final_MiddleName_Ellipsized = Input.Final.MiddleName[0..1];
                    }

                    // The new account uses the e-mail as its username, is made inactive for any
                    // status other than Active, and is internal unless the packet kind is
                    // External.
                    RecipientAppendix = await AgentContext.ApiClient.User.AddAsync(new UserAddRequest
                    {
                        RepositoryId = Scope.RepositoryId,
                        Data = new UserJson
                        {
                            Email = Final_Email,
                            Username = Final_Email,
                            FirstName = Final_FirstName_Ellipsized,
                            MiddleName = Final_MiddleName_Ellipsized,
                            LastName = Final_LastName_Ellipsized,
                            InactivateUser = (Input.Final.Status != PacketStatus.Active),
                            IsInternal = (!Final_ExternalUser),
                            Options = (AgentTransferLimitations.OriginalUser | AgentTransferLimitations.SendNotifications).ToString()
                        }
                    }).DefaultAwait();
                }
            }

            // Skipped for accounts that were already repository members, so only an account added
            // or created by this call can be removed.
            if (!Final_ExistingUser)
            {
                string? Final_NetDocumentsGuid = RecipientAppendix?.Guid;

                // For a packet that is not Active, the account just added is removed from the
                // repository by its Guid. A failure is logged and not rethrown, and the user JSON
                // is still returned.
                if (Final_NetDocumentsGuid != null && Input.Final.Status != PacketStatus.Active)
                {
                    try
                    {
                        Context.Logger.Information(Strings.Agents_UserAgent_Debug_ReactivateExistingUser);

                        await AgentContext.ApiClient.User.DeleteAsync(new UserDeleteRequest
                        {
                            RepositoryId = Scope.RepositoryId,
                            Ids = [Final_NetDocumentsGuid]
                        }).DefaultAwait(ConfigureAwaitOptions.None);
                    }
                    catch (Exception ex)
                    {
                        Context.Logger.Error(ex);
                    }
                }
            }
        }

        return RecipientAppendix;
    }
}
