/*
 * Turns the model's include settings into the option objects of UniversalMigrator.Agents, with one
 * method per option type. Each method reads the matching model properties when it is called and
 * builds a new option object from them. It then returns whatever FlagOptions.DisabledIsNull gives
 * back for that object. There are two shapes: flag-only options that set Include, and paired
 * options that set Enabled and Value from two properties. IInclude_DocumentFileVersion is the one
 * composite option: it is built by calling the Latest and Historical methods, so it depends on
 * both of them.
 */
#region Using Directives

using Framework.Logging;

using UniversalMigrator.Agents;







using PostSharp.Patterns.Model;

#endregion

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel{
    /// <summary>
    /// This is the flag-only pattern that most methods below share, and Include is read from the
    /// model property at call time. Callers receive DisabledIsNull's return value, and nothing in
    /// this code requires that to be the object built on the previous line.
    /// </summary>
    public UniversalMigrator.Agents.Include_ContactRelatedContact IInclude_ContactRelatedContact(){
        var Result = new UniversalMigrator.Agents.Include_ContactRelatedContact() { Include = Include_ContactRelatedContact };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_ContactRelatedUser IInclude_ContactRelatedUser(){
        var Result = new UniversalMigrator.Agents.Include_ContactRelatedUser() { Include = Include_ContactRelatedUser };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldDefinition IInclude_CustomFieldDefinition(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldDefinition() { Include = Include_CustomFieldDefinition };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldPreset IInclude_CustomFieldPreset(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldPreset() { Include = Include_CustomFieldPreset };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The option type name is singular, but Include comes from the plural
    /// Include_CustomFieldCategoryParticipatingCustomFieldDefinitions property, so renaming either
    /// side means updating this initializer by hand.
    /// </summary>
    public UniversalMigrator.Agents.Include_CustomFieldCategoryParticipatingCustomFieldDefinition IInclude_CustomFieldCategoryParticipatingCustomFieldDefinition(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldCategoryParticipatingCustomFieldDefinition() { Include = Include_CustomFieldCategoryParticipatingCustomFieldDefinitions };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldCategory IInclude_CustomFieldCategory(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldCategory() { Include = Include_CustomFieldCategory };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// This is the paired pattern: Enabled comes from the switch property and Value from its
    /// companion _Path property. Value is assigned whatever the switch holds, so the built object
    /// carries the path even when the switch is not set, and any handling of that case is left to
    /// DisabledIsNull.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentContent_HumanPath IInclude_DocumentContent_HumanPath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_HumanPath() { Enabled = Include_DocumentContent_HumanPath, Value = Include_DocumentContent_HumanPath_Path };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentContent_CachePath IInclude_DocumentContent_CachePath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_CachePath() { Enabled = Include_DocumentContent_CachePath, Value = Include_DocumentContent_CachePath_Path };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The scope option takes Value from a property ending in _Value rather than _Path, but
    /// otherwise it has the same paired shape as the path options above.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentContent_ScopePath IInclude_DocumentContent_ScopePath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_ScopePath() { Enabled = Include_DocumentContent_ScopePath, Value = Include_DocumentContent_ScopePath_Value };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The depth in Value is copied from Include_DocumentContent_ScopeDepth_Value with no range
    /// check in this method, so any bounds on it have to be kept where the property is set or where
    /// the option is read.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentContent_ScopeDepth IInclude_DocumentContent_ScopeDepth(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_ScopeDepth() { Enabled = Include_DocumentContent_ScopeDepth, Value = Include_DocumentContent_ScopeDepth_Value };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// Unlike the other paired options, Enabled is driven by the general Include_SourceFile
    /// property, while Value comes from Include_SourceFile_FullPath.
    /// </summary>
    public UniversalMigrator.Agents.Include_SourceFile_FullPath IInclude_SourceFile_FullPath(){
        var Result = new UniversalMigrator.Agents.Include_SourceFile_FullPath() { Enabled = Include_SourceFile, Value = Include_SourceFile_FullPath };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentContent_RootPath IInclude_DocumentContent_RootPath(){
        var Result = new UniversalMigrator.Agents.Include_DocumentContent_RootPath() { Enabled = Include_DocumentContent_RootPath, Value = Include_DocumentContent_RootPath_Path };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The email content root uses the same switch-and-path pairing as the document content root
    /// above. They are separate properties, so turning on one does not turn on the other.
    /// </summary>
    public UniversalMigrator.Agents.Include_EmailContent_RootPath IInclude_EmailContent_RootPath(){
        var Result = new UniversalMigrator.Agents.Include_EmailContent_RootPath() { Enabled = Include_EmailContent_RootPath, Value = Include_EmailContent_RootPath_Path };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CustomFieldDefinition_RootPath IInclude_CustomFieldDefinition_RootPath(){
        var Result = new UniversalMigrator.Agents.Include_CustomFieldDefinition_RootPath() { Enabled = Include_CustomFieldDefinition_RootPath, Value = Include_CustomFieldDefinition_RootPath_Path };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// Flag-only options start again here for communications and for their related and
    /// participating records. Each one reads only its own Include_ property, so in this code none
    /// of them depends on Include_Communication.
    /// </summary>
    public UniversalMigrator.Agents.Include_Communication IInclude_Communication(){
        var Result = new UniversalMigrator.Agents.Include_Communication() { Include = Include_Communication };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationRelatedContact IInclude_CommunicationRelatedContact(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationRelatedContact() { Include = Include_CommunicationRelatedContact };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationRelatedMatter IInclude_CommunicationRelatedMatter(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationRelatedMatter() { Include = Include_CommunicationRelatedMatter };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationRelatedDocumentFile IInclude_CommunicationRelatedDocumentFile(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationRelatedDocumentFile() { Include = Include_CommunicationRelatedDocumentFile };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingPhoneNumber IInclude_CommunicationParticipatingPhoneNumber(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingPhoneNumber() { Include = Include_CommunicationParticipatingPhoneNumber };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingContact IInclude_CommunicationParticipatingContact(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingContact() { Include = Include_CommunicationParticipatingContact };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingEmailAddress IInclude_CommunicationParticipatingEmailAddress(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingEmailAddress() { Include = Include_CommunicationParticipatingEmailAddress };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_CommunicationParticipatingUser IInclude_CommunicationParticipatingUser(){
        var Result = new UniversalMigrator.Agents.Include_CommunicationParticipatingUser() { Include = Include_CommunicationParticipatingUser };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentCategory IInclude_DocumentCategory(){
        var Result = new UniversalMigrator.Agents.Include_DocumentCategory() { Include = Include_DocumentCategory };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentDrive IInclude_DocumentDrive(){
        var Result = new UniversalMigrator.Agents.Include_DocumentDrive() { Include = Include_DocumentFolder };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentShortcut IInclude_DocumentShortcut(){
        var Result = new UniversalMigrator.Agents.Include_DocumentShortcut() { Include = Include_DocumentShortcut };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentFile IInclude_DocumentFile(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFile() { Include = Include_DocumentFile };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentTemplate IInclude_DocumentTemplate(){
        var Result = new UniversalMigrator.Agents.Include_DocumentTemplate() { Include = Include_DocumentTemplate };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentFolder IInclude_DocumentFolder(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFolder() { Include = Include_DocumentFolder };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// Latest and Historical are separate flags. IInclude_DocumentFileVersion below reads both
    /// through these two methods, so any change here also changes the composite option.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentFileVersion_Latest IInclude_DocumentFileVersion_Latest(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFileVersion_Latest() { Include = Include_DocumentFileVersion_Latest };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_DocumentFileVersion_Historical IInclude_DocumentFileVersion_Historical(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFileVersion_Historical() { Include = Include_DocumentFileVersion_Historical };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The children are built first by their own methods, Latest before Historical in initializer
    /// order, so each has already passed through DisabledIsNull before the parent does. For
    /// example, with Include_DocumentFileVersion_Latest set and _Historical cleared, Latest holds
    /// DisabledIsNull's result for a set flag and Historical holds its result for a cleared one.
    /// The parent then goes through DisabledIsNull as a whole, and that third call decides what
    /// callers get.
    /// </summary>
    public UniversalMigrator.Agents.Include_DocumentFileVersion IInclude_DocumentFileVersion(){
        var Result = new UniversalMigrator.Agents.Include_DocumentFileVersion(){
            Latest=IInclude_DocumentFileVersion_Latest(),Historical=IInclude_DocumentFileVersion_Historical()};
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// The billed options for time, expense and fee activities each read their own _Billed
    /// property, so enabling billed time says nothing about billed expenses or fees.
    /// </summary>
    public UniversalMigrator.Agents.Include_TimeActivity_Billed IInclude_TimeActivity_Billed(){
        var Result = new UniversalMigrator.Agents.Include_TimeActivity_Billed() { Include = Include_TimeActivity_Billed };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_ExpenseActivity_Billed IInclude_ExpenseActivity_Billed(){
        var Result = new UniversalMigrator.Agents.Include_ExpenseActivity_Billed() { Include = Include_ExpenseActivity_Billed };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    public UniversalMigrator.Agents.Include_FeeActivity_Billed IInclude_FeeActivity_Billed(){
        var Result = new UniversalMigrator.Agents.Include_FeeActivity_Billed() { Include = Include_FeeActivity_Billed };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }

    /// <summary>
    /// This reads Include_TimeActivity_Unbilled only, and nothing here ties it to
    /// Include_TimeActivity_Billed, so both, either or neither may be set.
    /// </summary>
    public UniversalMigrator.Agents.Include_TimeActivity_Unbilled IInclude_TimeActivity_Unbilled(){
        var Result = new UniversalMigrator.Agents.Include_TimeActivity_Unbilled() { Include = Include_TimeActivity_Unbilled };
        return UniversalMigrator.Agents.FlagOptions.DisabledIsNull(Result);
    }
}
