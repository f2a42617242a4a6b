/*
 * Models the current user's profile: names, address, social links, bio and visibility, plus nested
 * records for the event, permissions, admission item, and consent questions and answers. It
 * derives from JsonRecord<string>. Its debugger display adds the company as data and the first and
 * last names as a postfix.
 */
global using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Cvent;

public record CurrentUserJson : JsonRecord<string>
{
    public string FirstName { get; init; }

    public string LastName { get; init; }

    public string Pronouns { get; init; }

    public CurrentUserAddressJson Address { get; init; }

    public string Headline { get; init; }

    public string Bio { get; init; }

    public string Company { get; init; }

    public string Designation { get; init; }

    public string FacebookUrl { get; init; }

    public string LinkedInUrl { get; init; }

    public string Prefix { get; init; }

    public string ProfilePicture { get; init; }

    public string Title { get; init; }

    public string TwitterUrl { get; init; }

    public string Visibility { get; init; }

    /// <summary>
    /// Non-nullable, so it reads as false when left unset.
    /// </summary>
    public Boolean Virtual { get; init; }

    public string WebsiteUrl { get; init; }

    /// <summary>
    /// Nullable, so a missing interest list stays null rather than becoming an empty array.
    /// </summary>
    public ImmutableArray<CurrentUserProfessionalInterestJson> ? ProfessionalInterests { get; init; }

    public CurrentUserEventJson Event { get; init; }

    public CurrentUserPermissionsJson Permissions { get; init; }

    public CurrentUserAdmissionItemJson AdmissionItem { get; init; }

    /// <summary>
    /// Exhibitor and global contact profile consent each pair a question record with an answer
    /// record of the same two types.
    /// </summary>
    public CurrentUserConsentQuestionJson ExhibitorConsentQuestion { get; init; }

    public CurrentUserConsentAnswerJson ExhibitorConsentAnswer { get; init; }

    public CurrentUserConsentQuestionJson GlobalContactProfileConsentQuestion { get; init; }

    public CurrentUserConsentAnswerJson GlobalContactProfileConsentAnswer { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Company).Postfix.Add(FirstName,LastName);
};
