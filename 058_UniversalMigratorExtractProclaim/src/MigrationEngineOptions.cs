/*
 * Holds the settings for one extraction run: one Include_ setting per kind of record, from users
 * and practice areas through contacts, matters and custom fields to document files. Running the
 * options builds a new MigrationEngine and hands it this record together with the caller's logger
 * and cancellation token.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Proclaim;

/// <summary>
/// Extends TargetMigrationEngineOptionsBase, so the shared target settings travel with the Include_
/// settings below.
/// </summary>
public record MigrationEngineOptions
    : TargetMigrationEngineOptionsBase
{
    /// <summary>
    /// Every Include_ property has only get and init, so its value is fixed once the record is
    /// built; its type decides what the setting holds.
    /// </summary>
    public Include_User Include_User
    {
        get;
        init;
    }

    public Include_PracticeArea Include_PracticeArea
    {
        get;
        init;
    }

    public Include_Contact Include_Contact
    {
        get;
        init;
    }

    public Include_ContactPostalAddress Include_ContactPostalAddress
    {
        get;
        init;
    }

    public Include_ContactPhoneNumber Include_ContactPhoneNumber
    {
        get;
        init;
    }

    public Include_ContactEmailAddress Include_ContactEmailAddress
    {
        get;
        init;
    }

    public Include_ContactNote Include_ContactNote
    {
        get;
        init;
    }

    public Include_Matter Include_Matter
    {
        get;
        init;
    }

    public Include_MatterNote Include_MatterNote
    {
        get;
        init;
    }

    public Include_MatterParticipatingContact Include_MatterParticipatingContact
    {
        get;
        init;
    }

    public Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory
    {
        get;
        init;
    }

    public Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
    {
        get;
        init;
    }

    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
    {
        get;
        init;
    }

    public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
    {
        get;
        init;
    }

    public Include_MatterCustomFieldValue Include_MatterCustomFieldValue
    {
        get;
        init;
    }

    /// <summary>
    /// The three document settings cover files, their latest versions and the root path for
    /// document content.
    /// </summary>
    public Include_DocumentFile Include_DocumentFile
    {
        get;
        init;
    }

    public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    {
        get;
        init;
    }

    public Include_DocumentContent_RootPath Include_DocumentContent_RootPath
    {
        get;
        init;
    }

    //Methods

    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
    {
        // A new engine is built on each call, and its stream of results is returned to the caller
        // directly.
        return new MigrationEngine()
            .InvokeAsync(this, Logger, Token);
    }
}
