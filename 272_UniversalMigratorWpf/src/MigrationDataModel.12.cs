#region Using Directives

using Framework.Logging;

using UniversalMigrator.Agents;







using PostSharp.Patterns.Model;

#endregion

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel{
    /// <summary>
    /// Every builder in this class follows one pattern. It creates a fresh option object on each
    /// call, copies the current wizard state into it, and hands it to FlagOptions.DisabledIsNull.
    /// Switched-off options therefore come back empty, and callers must expect that for any of
    /// these methods. Because a new object is made per call, later changes in the wizard are only
    /// picked up by calling the builder again.
    /// </summary>
    public UniversalMigrator.Agents.Include_ContactRelatedContact IInclude_ContactRelatedContact(){
        var Result = new UniversalMigrator.Agents.Include_ContactRelatedContact();
        Result.Include = Include_ContactRelatedContact;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_ContactRelatedUser IInclude_ContactRelatedUser(){
        var Result = new UniversalMigrator.Agents.Include_ContactRelatedUser();
        Result.Include = Include_ContactRelatedUser;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldDefinition IInclude_CustomFieldDefinition(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldDefinition();
        Result.Include = Include_CustomFieldDefinition;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldPreset IInclude_CustomFieldPreset(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldPreset();
        Result.Include = Include_CustomFieldPreset;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldCategoryParticipatingCustomFieldDefinition IInclude_CustomFieldCategoryParticipatingCustomFieldDefinition(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldCategoryParticipatingCustomFieldDefinition();
        // The wizard property is plural (…Definitions) while the option type is singular. This is
        // the only Include-style builder where the two names differ.
        Result.Include = Include_CustomFieldCategoryParticipatingCustomFieldDefinitions;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldCategory IInclude_CustomFieldCategory(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldCategory();
        Result.Include = Include_CustomFieldCategory;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// Path-carrying options set Enabled and Value separately. The path is copied even when Enabled
    /// is false, so a stale path typed before the box was unticked still travels into
    /// DisabledIsNull. Whether the option reaches the engine depends on the flag, not on whether
    /// the path is empty.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentContent_HumanPath IInclude_DocumentContent_HumanPath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_HumanPath();
        Result.Enabled = Include_DocumentContent_HumanPath;
        Result.Value = Include_DocumentContent_HumanPath_Path;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentContent_CachePath IInclude_DocumentContent_CachePath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_CachePath();
        Result.Enabled = Include_DocumentContent_CachePath;
        Result.Value = Include_DocumentContent_CachePath_Path;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The scope path and the scope depth are two independent options, each with its own switch.
    /// Enabling one does not enable the other.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentContent_ScopePath IInclude_DocumentContent_ScopePath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_ScopePath();
        Result.Enabled = Include_DocumentContent_ScopePath;
        Result.Value = Include_DocumentContent_ScopePath_Value;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The depth is copied as entered. No range check happens here, so any limits on depth are left
    /// to the engine side.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentContent_ScopeDepth IInclude_DocumentContent_ScopeDepth(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_ScopeDepth();
        Result.Enabled = Include_DocumentContent_ScopeDepth;
        Result.Value = Include_DocumentContent_ScopeDepth_Value;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The Enabled flag is read from Include_SourceFile, not from a property named after this
    /// option. The path comes from Include_SourceFile_FullPath. Renaming either wizard property
    /// means updating this pairing by hand.
    /// </summary>
    public UniversalMigrator.Agents.Include_SourceFile_FullPath IInclude_SourceFile_FullPath(){
        var Result = new UniversalMigrator.Agents.Include_SourceFile_FullPath();
        Result.Enabled = Include_SourceFile;
        Result.Value = Include_SourceFile_FullPath;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentContent_RootPath IInclude_DocumentContent_RootPath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_RootPath();
        Result.Enabled = Include_DocumentContent_RootPath;
        Result.Value = Include_DocumentContent_RootPath_Path;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// Email content has its own root path, separate from the document content root path. The two
    /// can point to different folders or be enabled on their own.
    /// </summary>
    public UniversalMigrator.Agents.Include_EmailContent_RootPath IInclude_EmailContent_RootPath(){
        var Result = new UniversalMigrator.Agents.Include_EmailContent_RootPath();
        Result.Enabled = Include_EmailContent_RootPath;
        Result.Value = Include_EmailContent_RootPath_Path;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The custom-field definition root path is an Enabled/Value option. The plain
    /// Include_CustomFieldDefinition builder above carries only an Include flag, so the two are
    /// switched separately.
    /// </summary>
    public UniversalMigrator.Agents.Include_CustomFieldDefinition_RootPath IInclude_CustomFieldDefinition_RootPath(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldDefinition_RootPath();
        Result.Enabled = Include_CustomFieldDefinition_RootPath;
        Result.Value = Include_CustomFieldDefinition_RootPath_Path;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// Communication and its related or participating parts are built independently. Turning off
    /// Include_Communication does not switch off the related-contact, matter, document-file, phone,
    /// email or user options below. Each one reflects only its own wizard flag.
    /// </summary>
    public UniversalMigrator.Agents.Include_Communication IInclude_Communication(){
        var Result = new UniversalMigrator.Agents.Include_Communication();
        Result.Include = Include_Communication;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationRelatedContact IInclude_CommunicationRelatedContact(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationRelatedContact();
        Result.Include = Include_CommunicationRelatedContact;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationRelatedMatter IInclude_CommunicationRelatedMatter(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationRelatedMatter();
        Result.Include = Include_CommunicationRelatedMatter;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationRelatedDocumentFile IInclude_CommunicationRelatedDocumentFile(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationRelatedDocumentFile();
        Result.Include = Include_CommunicationRelatedDocumentFile;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingPhoneNumber IInclude_CommunicationParticipatingPhoneNumber(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingPhoneNumber();
        Result.Include = Include_CommunicationParticipatingPhoneNumber;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingContact IInclude_CommunicationParticipatingContact(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingContact();
        Result.Include = Include_CommunicationParticipatingContact;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingEmailAddress IInclude_CommunicationParticipatingEmailAddress(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingEmailAddress();
        Result.Include = Include_CommunicationParticipatingEmailAddress;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingUser IInclude_CommunicationParticipatingUser(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingUser();
        Result.Include = Include_CommunicationParticipatingUser;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The document options below are likewise independent of each other. No builder here checks a
    /// parent flag such as Include_DocumentFile before emitting a child option.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentCategory IInclude_DocumentCategory(){
        var Result = new UniversalMigrator.Agents.Include_DocumentCategory();
        Result.Include = Include_DocumentCategory;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentDrive IInclude_DocumentDrive(){
        var Result = new UniversalMigrator.Agents.Include_DocumentDrive();
        Result.Include = Include_DocumentFolder;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentShortcut IInclude_DocumentShortcut(){
        var Result = new UniversalMigrator.Agents.Include_DocumentShortcut();
        Result.Include = Include_DocumentShortcut;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentFile IInclude_DocumentFile(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFile();
        Result.Include = Include_DocumentFile;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentTemplate IInclude_DocumentTemplate(){
        var Result = new UniversalMigrator.Agents.Include_DocumentTemplate();
        Result.Include = Include_DocumentTemplate;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentFolder IInclude_DocumentFolder(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFolder();
        Result.Include = Include_DocumentFolder;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentFileVersion_Latest IInclude_DocumentFileVersion_Latest(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFileVersion_Latest();
        Result.Include = Include_DocumentFileVersion_Latest;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentFileVersion_Historical IInclude_DocumentFileVersion_Historical(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFileVersion_Historical();
        Result.Include = Include_DocumentFileVersion_Historical;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The composite is built from the two child builders rather than from the raw flags. Each
    /// child has already passed through DisabledIsNull, so Latest or Historical may arrive here
    /// empty. The composite is then filtered once more, so a maintainer adding a third version kind
    /// must add it to this initializer. Otherwise the composite ignores that kind when deciding
    /// whether the whole option is switched off.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentFileVersion IInclude_DocumentFileVersion(){
        // Latest and Historical are separate checkbox values, so any mix of the two is possible,
        // including neither.
        var Result = new UniversalMigrator.Agents.Include_DocumentFileVersion(){
            Latest=IInclude_DocumentFileVersion_Latest(),Historical=IInclude_DocumentFileVersion_Historical()};
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// Billed activities have time, expense and fee builders. On the unbilled side, only time has a
    /// builder in this class.
    /// </summary>
    public UniversalMigrator.Agents.Include_TimeActivity_Billed IInclude_TimeActivity_Billed(){
        var Result = new UniversalMigrator.Agents.Include_TimeActivity_Billed();
        Result.Include = Include_TimeActivity_Billed;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_ExpenseActivity_Billed IInclude_ExpenseActivity_Billed(){
        var Result = new UniversalMigrator.Agents.Include_ExpenseActivity_Billed();
        Result.Include = Include_ExpenseActivity_Billed;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_FeeActivity_Billed IInclude_FeeActivity_Billed(){
        var Result = new UniversalMigrator.Agents.Include_FeeActivity_Billed();
        Result.Include = Include_FeeActivity_Billed;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_TimeActivity_Unbilled IInclude_TimeActivity_Unbilled(){
        var Result = new UniversalMigrator.Agents.Include_TimeActivity_Unbilled();
        Result.Include = Include_TimeActivity_Unbilled;
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }
}
