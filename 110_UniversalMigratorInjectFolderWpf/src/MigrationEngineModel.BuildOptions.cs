/*
 * Acts as the folder-inject WPF view model's bridge from bindable settings to engine options.
 * Several properties add no storage of their own and only rename members inherited from
 * InjectorDataModel (Label, NameFormat, ItemCollectionOne, ItemCollectionTwo, NameFormats). Others
 * hold document tokens and per-level path trimmer settings with defaults. ToOptions reads all of
 * this, along with inherited templates, tokens and I-prefixed include methods, at the moment it is
 * called. It copies them into one MigrationEngineOptions object.
 */
using System;
using System.Collections.Immutable;
using System.Collections.ObjectModel;
using Telerik.Windows.Controls;
using UniversalMigrator.Agents;
using UniversalMigrator.Dialogs.Contracts;
using UniversalMigrator.Inject.Agents.Wpf;

namespace UniversalMigrator.Inject.Folder.Wpf;

using PostSharp.Patterns.Model;
using UniversalMigrator.Wpf;

public partial class MigrationEngineModel
    : InjectorDataModel
{
    /// <summary>
    /// Default token text for document name, extension and creation date. ToOptions copies these
    /// strings unchanged into Target_Path_Document_Defaults, so whatever the user types here
    /// reaches the engine as is.
    /// </summary>
    public string Token_Document_Name
    {
        get;
        set;
    } = "{{LongName}}";
    public string Token_Document_Extension
    {
        get;
        set;
    } = "{{FileExtension}}";
    public string Token_Document_CreatedAt
    {
        get;
        set;
    } = "{md:[Created at] [yyyy-MM-dd]}";
    /// <summary>
    /// Both collections are aliases over inherited collections, not copies. Adding to or clearing
    /// Target_Path_Matter_Options changes ItemCollectionOne itself, and the same holds for the
    /// document options and ItemCollectionTwo.
    /// </summary>
    public ObservableCollection<string> Target_Path_Matter_Options => ItemCollectionOne;
    public ObservableCollection<string> Target_Path_Document_Options => ItemCollectionTwo;
    /// <summary>
    /// The selected document option lives in the inherited Label. Anything else that binds to or
    /// writes Label sees and changes this same selection.
    /// </summary>
    public string Target_Path_Document_Options_Selected
    {
        get => Label;
        set => Label = value;
    }
    /// <summary>
    /// Stored in the inherited NameFormat as the UI enum. ToOptions converts it with
    /// ToPersonNameFormat only when options are built.
    /// </summary>
    public StandardPersonNameFormats Format_Name_Person
    {
        get => NameFormat;
        set => NameFormat = value;
    }
    public ObservableCollection<StandardPersonNameFormats> Format_Name_Person_Options => NameFormats;
    /// <summary>
    /// Splits the document template text into lines and drops empty entries, then filters the rest
    /// with WhereIsNotBlank. For example, text "A", "", "B" on three lines yields the two-item
    /// array A, B. Freezing the result into an ImmutableArray means later edits to the template do
    /// not alter options that were already built.
    /// </summary>
    private ImmutableArray<string> Target_Path_Document_Templates_ToList()
        => Target_Path_Document.Template.SplitLine(StringSplitOptions.RemoveEmptyEntries).WhereIsNotBlank().ToImmutableArray();
    /// <summary>
    /// Each path level (contact, matter, folder, document) has its own max length and ellipsis
    /// position. The defaults are 128 and End, except the folder level, which defaults to 32. The
    /// option lists are read from PathTrimmerOptionsModel.DefaultStatic once, when the model is
    /// constructed.
    /// </summary>
    public int Target_Path_Contact_Trimmer_MaxLength { get; set; } = 128;
    public EllipsizePosition Target_Path_Contact_Trimmer_Ellipsize { get; set; } = EllipsizePosition.End;
    public ObservableCollection<EllipsizePosition> Target_Path_Contact_Trimmer_Ellipsize_Options { get; } = PathTrimmerOptionsModel.DefaultStatic.Ellipsize_Options;

    public int Target_Path_Matter_Trimmer_MaxLength { get; set; } = 128;
    public EllipsizePosition Target_Path_Matter_Trimmer_Ellipsize { get; set; } = EllipsizePosition.End;
    public ObservableCollection<EllipsizePosition> Target_Path_Matter_Trimmer_Ellipsize_Options { get; } = PathTrimmerOptionsModel.DefaultStatic.Ellipsize_Options;

    /// <summary>
    /// Folder segments get a shorter default limit (32) than the contact, matter and document
    /// levels (128).
    /// </summary>
    public int Target_Path_Folder_Trimmer_MaxLength { get; set; } = 32;
    public EllipsizePosition Target_Path_Folder_Trimmer_Ellipsize { get; set; } = EllipsizePosition.End;
    public ObservableCollection<EllipsizePosition> Target_Path_Folder_Trimmer_Ellipsize_Options { get; } = PathTrimmerOptionsModel.DefaultStatic.Ellipsize_Options;

    /// <summary>
    /// Unlike the other three trimmers, this value goes to MaxLength rather than MaxFolderLength in
    /// ToOptions.
    /// </summary>
    public int Target_Path_Document_Trimmer_MaxLength { get; set; } = 128;
    public EllipsizePosition Target_Path_Document_Trimmer_Ellipsize { get; set; } = EllipsizePosition.End;
    public ObservableCollection<EllipsizePosition> Target_Path_Document_Trimmer_Ellipsize_Options { get; } = PathTrimmerOptionsModel.DefaultStatic.Ellipsize_Options;

    /// <summary>
    /// Builds a new options object on every call, reading each property and calling each I-prefixed
    /// method at that moment, so the result reflects the model state at call time only. The three
    /// path templates are always sent with Enabled = true, whatever their content. The contact
    /// tokens are copied into both the contact defaults and the matter defaults, so both levels use
    /// the same contact values. The document defaults mix inherited category and document tokens
    /// with the three token properties declared above.
    /// </summary>
    public MigrationEngineOptions ToOptions()
    {
        var @return = new MigrationEngineOptions()
        {
            License_Engine = License_Engine,
            Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
            Project_Create = IProject_Create(),
            Project_Database = IProject_Database(),
            Include_Contact = IInclude_Contact(),
            Include_Matter = IInclude_Matter(),
            Include_DocumentFolder = IInclude_DocumentFolder(),
            Include_DocumentFile = IInclude_DocumentFile(),
            Include_DocumentFileVersion = IInclude_DocumentFileVersion(),
            Include_DocumentContent_HumanPath = IInclude_DocumentContent_HumanPath(),
            Include_DocumentFileVersion_Symlink =
                new()
                {
                    Include = Include_DocumentFileVersion_Method_IsSymLink,
                },
            Target_Path_Contact_Template = new()
            {
                Enabled = true,
                Value = Target_Path_Contact.Template,
            },
            Target_Path_Matter_Template = new()
            {
                Enabled = true,
                Value = Target_Path_Matter.Template,
            },
            Target_Path_Document_Templates = new()
            {
                Enabled = true,
                Value = Target_Path_Document_Templates_ToList(),
            },
            Format_Name_Person = Format_Name_Person.ToPersonNameFormat(),
            Target_Path_Contact_Defaults = new()
            {
                Contact_Id = Token_Contact_Id,
                Contact_Row = Token_Contact_Row,
                Contact_Status = Token_Contact_Status,
                Contact_ReferenceCode = Token_Contact_ReferenceCode,
                Contact_FullName = Token_Contact_FullName,
            },
            Target_Path_Matter_Defaults = new()
            {
                Contact_Id = Token_Contact_Id,
                Contact_Row = Token_Contact_Row,
                Contact_Status = Token_Contact_Status,
                Contact_ReferenceCode = Token_Contact_ReferenceCode,
                Contact_FullName = Token_Contact_FullName,
                Matter_Id = Token_Matter_Id,
                Matter_Row = Token_Matter_Row,
                Matter_Status = Token_Matter_Status,
                Matter_ReferenceCode = Token_Matter_ReferenceCode,
                Matter_Subject = Token_Matter_Subject,
                Matter_Description = Token_Matter_Description,
                MatterStage_Id = Token_MatterStage_Id,
                MatterStage_Row = Token_MatterStage_Row,
                MatterStage_Status = Token_MatterStage_Status,
                MatterStage_ReferenceCode = Token_MatterStage_ReferenceCode,
                MatterStage_Subject = Token_MatterStage_Subject,
                MatterStage_Description = Token_MatterStage_Description,
                PracticeArea_Id = Token_PracticeArea_Id,
                PracticeArea_Row = Token_PracticeArea_Row,
                PracticeArea_Status = Token_PracticeArea_Status,
                PracticeArea_ReferenceCode = Token_PracticeArea_ReferenceCode,
                PracticeArea_Subject = Token_PracticeArea_Subject,
                PracticeArea_Description = Token_PracticeArea_Description,
            },
            Target_Path_Document_Defaults = new()
            {
                Category_Id = Token_Category_Id,
                Category_Row = Token_Category_Row,
                Category_Status = Token_Category_Status,
                Category_ReferenceCode = Token_Category_ReferenceCode,
                Category_Subject = Token_Category_Subject,
                Category_Description = Token_Category_Description,
                Document_Id = Token_Document_Id,
                Document_Row = Token_Document_Row,
                Document_Status = Token_Document_Status,
                Document_ReferenceCode = Token_Document_ReferenceCode,
                Document_Name = Token_Document_Name,
                Document_Extension = Token_Document_Extension,
                Document_CreatedAt = Token_Document_CreatedAt,
            },
            Target_Path_Contact_Trimmer =
                new()
                {
                    MaxFolderLength = Target_Path_Contact_Trimmer_MaxLength,
                    Ellipsize = Target_Path_Contact_Trimmer_Ellipsize,
                },
            Target_Path_Matter_Trimmer =
                new()
                {
                    MaxFolderLength = Target_Path_Matter_Trimmer_MaxLength,
                    Ellipsize = Target_Path_Matter_Trimmer_Ellipsize,
                },
            Target_Path_Folder_Trimmer =
                new()
                {
                    MaxFolderLength = Target_Path_Folder_Trimmer_MaxLength,
                    Ellipsize = Target_Path_Folder_Trimmer_Ellipsize,
                },
            Target_Path_Document_Trimmer =
                new()
                {
                    MaxLength = Target_Path_Document_Trimmer_MaxLength,
                    Ellipsize = Target_Path_Document_Trimmer_Ellipsize,
                },
            Data_Insert = IData_Insert(),
            Data_Update = IData_Update(),
        };
        // The caller gets the snapshot and owns it. Later changes to this model do not flow into
        // it, except through any reference-type values that are shared rather than copied.
        return @return;
    }
}
