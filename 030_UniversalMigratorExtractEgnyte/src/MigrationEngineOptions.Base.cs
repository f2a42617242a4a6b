/*
 * The record's copy constructor, which `with` expressions and clones call, first lets the base
 * copy its own state and then assigns every authorization and include setting from the original.
 * Because this constructor is declared by hand, the compiler does not generate one. A property
 * added to the record therefore has to be assigned here too, or copies will silently drop it.
 */
using UniversalMigrator.Connectivity.Egnyte;

namespace UniversalMigrator.Extract.Egnyte;

partial record MigrationEngineOptions
{
    /// <summary>
    /// Chaining to base(original) keeps the inherited settings in the copy.
    /// </summary>
    protected MigrationEngineOptions(MigrationEngineOptions original) : base(original)
    {
        // These are the authorization settings, in the same order as the property declarations.
        Authorization_Shard = original.Authorization_Shard;
        Authorization_AccessTokens = original.Authorization_AccessTokens;
        Authorization_ApiClients = original.Authorization_ApiClients;
        Authorization_BotClicker = original.Authorization_BotClicker;
        Authorization_UrlInvoker_CachePath = original.Authorization_UrlInvoker_CachePath;
        Authorization_Users = original.Authorization_Users;

        // From here on come the include settings, one for each extracted entity kind, plus the
        // document content cache path.
        Include_UserCategory = original.Include_UserCategory;
        Include_UserCategoryParticipatingUser = original.Include_UserCategoryParticipatingUser;
        Include_User = original.Include_User;

        Include_Contact = original.Include_Contact;
        Include_ContactPostalAddress = original.Include_ContactPostalAddress;

        Include_Matter = original.Include_Matter;
        Include_MatterStage = original.Include_MatterStage;

        Include_DocumentFolder = original.Include_DocumentFolder;
        Include_DocumentFile = original.Include_DocumentFile;
        Include_DocumentFileNote = original.Include_DocumentFileNote;
        Include_DocumentFolderNote = original.Include_DocumentFolderNote;
        Include_DocumentFileVersion = original.Include_DocumentFileVersion;
        Include_DocumentFileCustomFieldCategory = original.Include_DocumentFileCustomFieldCategory;
        Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition = original.Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition;
        Include_DocumentFileCustomFieldDefinition = original.Include_DocumentFileCustomFieldDefinition;
        Include_DocumentFileCustomFieldPreset = original.Include_DocumentFileCustomFieldPreset;
        Include_DocumentFileCustomFieldValue = original.Include_DocumentFileCustomFieldValue;
        Include_DocumentContent_CachePath = original.Include_DocumentContent_CachePath;
    }
}
