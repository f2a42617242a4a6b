/*
 * A view model that holds one CSV data model per extracted entity (users, contacts, matters,
 * document files, two category lists) plus seven custom picklist CSVs, and derives read-only flags
 * that say whether each include option may be switched on. Each flag checks the relevant model's
 * Target_Path_Valid and whether its key columns are mapped (IsValuePresent). Most document-related
 * flags chain through Include_DocumentFile_Enabled, so they stay off until a document CSV with a
 * DocId mapping is set. The PostSharp NotifyPropertyChanged aspect supplies property change
 * notification, and Csv_PropertyChanged_TargetPath keeps the most recent non-blank CSV target
 * path.
 */
using PostSharp.Patterns.Model;
using System;
using System.ComponentModel;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Worldox.Wpf;

[NotifyPropertyChanged]
public partial class MigrationEngineModel : ExtractorDataModel
{
    /// <summary>
    /// Overrides the base class's application name with a fixed display string.
    /// </summary>
    protected override string AppName { get; } = "Universal Migrator for Worldox";


    /// <summary>
    /// The CSV models are get-only and created with this object, so anything bound or subscribed to
    /// them keeps referring to the same instances for the model's lifetime.
    /// </summary>
    public UserCsvDataModel UserCsv { get; } = new();
    public ContactCsvDataModel ContactCsv { get; } = new();
    public MatterCsvDataModel MatterCsv { get; } = new();
    public DocumentFileCsvDataModel DocumentFileCsv { get; } = new();
    public DocumentCategory1CsvDataModel DocumentCategory1Csv { get; } = new();
    public DocumentCategory2CsvDataModel DocumentCategory2Csv { get; } = new();

    /// <summary>
    /// The seven picklist models share one type; slot n pairs with DocumentFileCsv.Custom n,
    /// OptionEnabled0n and the slot-n custom definition flags below.
    /// </summary>
    public CustomPicklistCsvDataModel CustomPicklistCsv1 { get; } = new();
    public CustomPicklistCsvDataModel CustomPicklistCsv2 { get; } = new();
    public CustomPicklistCsvDataModel CustomPicklistCsv3 { get; } = new();
    public CustomPicklistCsvDataModel CustomPicklistCsv4 { get; } = new();
    public CustomPicklistCsvDataModel CustomPicklistCsv5 { get; } = new();
    public CustomPicklistCsvDataModel CustomPicklistCsv6 { get; } = new();
    public CustomPicklistCsvDataModel CustomPicklistCsv7 { get; } = new();

    /// <summary>
    /// Written only by Csv_PropertyChanged_TargetPath, and never with a blank value.
    /// </summary>
    public string Last_Csv_Path { get; set; }

    void Csv_PropertyChanged_TargetPath(object sender, PropertyChangedEventArgs e)
    {
        // nameof gives the fixed text Target_Path, so only that property's change passes; other
        // changes raised by the same model, or by a sender that is not a CsvDataModel, are
        // ignored.
        if (sender is CsvDataModel csv
          && e.PropertyName.AsText().Equals(nameof(csv.Target_Path)))
        {
            string path = csv.Target_Path;
            // Blank paths are skipped, so clearing a CSV's target leaves Last_Csv_Path at the
            // previously chosen path instead of wiping it.
            if (path.IsNotBlank())
            {
                Last_Csv_Path = path;
            }
        }
    }

    void This_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }


    /// <summary>
    /// Pattern for the entity flags: a valid target path is checked first, then the key column
    /// mapping; a user CSV with a valid path but no UserCode mapping yields false.
    /// </summary>
    public bool Include_User_Enabled
    {
        get
        {
            if (UserCsv.Target_Path_Valid)
            {
                return UserCsv.UserCode.IsValuePresent;
            }

            return false;
        }
    }
    public bool Include_Contact_Enabled
    {
        get
        {
            if (ContactCsv.Target_Path_Valid)
            {
                return ContactCsv.ContactId.IsValuePresent;
            }

            return false;
        }
    }
    public bool Include_Matter_Enabled
    {
        get
        {
            // A matter CSV needs both ContactId and MatterId mapped; with only MatterId mapped the
            // flag stays false.
            if (MatterCsv.Target_Path_Valid
              && MatterCsv.ContactId.IsValuePresent)
            {
                return MatterCsv.MatterId.IsValuePresent;
            }

            return false;
        }
    }
    public bool Include_DocumentFile_Enabled
    {
        get
        {
            if (DocumentFileCsv.Target_Path_Valid)
            {
                return DocumentFileCsv.DocId.IsValuePresent;
            }

            return false;
        }
    }
    public bool Include_DocumentFileVersionNote_Enabled
    {
        get
        {
            // Version notes reuse the document CSV and additionally require its Description
            // column, so this can only be true when Include_DocumentFile_Enabled is also true.
            if (DocumentFileCsv.Target_Path_Valid
              && DocumentFileCsv.DocId.IsValuePresent)
            {
                return DocumentFileCsv.Description.IsValuePresent;
            }

            return false;
        }
    }
    public bool Include_DocumentCategory_Enabled
    {
        get
        {
            // True when either category CSV qualifies on its own; each needs a valid path and its
            // Id1 column mapped.
            return Include_DocumentCategory1_Enabled || Include_DocumentCategory2_Enabled;
        }
    }
    public bool Include_DocumentCategory1_Enabled
    {
        get
        {
            if (DocumentCategory1Csv.Target_Path_Valid)
            {
                return DocumentCategory1Csv.Id1.IsValuePresent;
            }

            return false;
        }
    }
    public bool Include_DocumentCategory2_Enabled
    {
        get
        {
            if (DocumentCategory2Csv.Target_Path_Valid)
            {
                return DocumentCategory2Csv.Id1.IsValuePresent;
            }

            return false;
        }
    }
    public bool Include_MissingContact_Enabled
    {
        get
        {
            // The Missing* flags all require an enabled document CSV first, then the related
            // entity's flag; here a contact CSV that is itself enabled.
            if (Include_DocumentFile_Enabled)
            {
                return Include_Contact_Enabled;
            }

            return false;
        }
    }
    public bool Include_MissingMatter_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled)
            {
                return Include_Matter_Enabled;
            }

            return false;
        }
    }
    public bool Include_MissingDocumentCategory_Enabled
    {
        get
        {
            // Same check as Include_DocumentCategory_Enabled, applied only once the document CSV
            // is enabled.
            if (Include_DocumentFile_Enabled)
            {
                return Include_DocumentCategory1_Enabled || Include_DocumentCategory2_Enabled;
            }

            return false;
        }
    }
    public bool Include_MissingUser_Enabled
    {
        get
        {
            // Unlike Include_User_Enabled, this checks only that UserCode is mapped and not the
            // user CSV's path; with DocId, Author and UserCode mapped it is true even when the
            // user CSV path is invalid.
            if (Include_DocumentFile_Enabled 
              && UserCsv.UserCode.IsValuePresent)
            {
                // Either Author or Typist being mapped is enough.
                return DocumentFileCsv.Author.IsValuePresent
                  || DocumentFileCsv.Typist.IsValuePresent;
            }
            

            return false;
        }
    }

    /// <summary>
    /// These seven properties are named pass-throughs over base-class storage; reading or writing
    /// one reads or writes the matching OptionEnabled0n value and holds no state of its own.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist1Options
    {
        get
        {
            return OptionEnabled01;
        }
        set
        {
            OptionEnabled01 = value;
        }
    }
    public bool Include_MissingCustomDefinitionPicklist2Options
    {
        get
        {
            return OptionEnabled02;
        }
        set
        {
            OptionEnabled02 = value;
        }
    }
    public bool Include_MissingCustomDefinitionPicklist3Options
    {
        get
        {
            return OptionEnabled03;
        }
        set
        {
            OptionEnabled03 = value;
        }
    }
    public bool Include_MissingCustomDefinitionPicklist4Options
    {
        get
        {
            return OptionEnabled04;
        }
        set
        {
            OptionEnabled04 = value;
        }
    }
    public bool Include_MissingCustomDefinitionPicklist5Options
    {
        get
        {
            return OptionEnabled05;
        }
        set
        {
            OptionEnabled05 = value;
        }
    }
    public bool Include_MissingCustomDefinitionPicklist6Options
    {
        get
        {
            return OptionEnabled06;
        }
        set
        {
            OptionEnabled06 = value;
        }
    }
    public bool Include_MissingCustomDefinitionPicklist7Options
    {
        get
        {
            return OptionEnabled07;
        }
        set
        {
            OptionEnabled07 = value;
        }
    }
    /// <summary>
    /// Result is document enabled AND the base Include_CustomDefinition1 value AND the slot 1
    /// definition flag; with the document CSV enabled, the last part is true if Custom1 is mapped
    /// or the picklist 1 path is valid.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist1Options_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && Include_CustomDefinition1)
            {
                return Include_CustomDefinition1_Enabled;
            }

            return false;
        }
    }
    /// <summary>
    /// Same rule as slot 1, using slot 2 members.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist2Options_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && Include_CustomDefinition2)
            {
                return Include_CustomDefinition2_Enabled;
            }

            return false;
        }
    }
    /// <summary>
    /// Same rule as slot 1, using slot 3 members.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist3Options_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && Include_CustomDefinition3)
            {
                return Include_CustomDefinition3_Enabled;
            }

            return false;
        }
    }
    /// <summary>
    /// Same rule as slot 1, using slot 4 members.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist4Options_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && Include_CustomDefinition4)
            {
                return Include_CustomDefinition4_Enabled;
            }

            return false;
        }
    }
    /// <summary>
    /// Same rule as slot 1, using slot 5 members.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist5Options_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && Include_CustomDefinition5)
            {
                return Include_CustomDefinition5_Enabled;
            }

            return false;
        }
    }
    /// <summary>
    /// Same rule as slot 1, using slot 6 members.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist6Options_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && Include_CustomDefinition6)
            {
                return Include_CustomDefinition6_Enabled;
            }

            return false;
        }
    }
    /// <summary>
    /// Same rule as slot 1, using slot 7 members.
    /// </summary>
    public bool Include_MissingCustomDefinitionPicklist7Options_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && Include_CustomDefinition7)
            {
                return Include_CustomDefinition7_Enabled;
            }

            return false;
        }
    }


    /// <summary>
    /// Two routes enable a custom definition: an enabled document CSV with Custom1 mapped, or a
    /// valid picklist 1 path on its own; with no document CSV but a valid picklist path the result
    /// is still true.
    /// </summary>
    public bool Include_CustomDefinition1_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && DocumentFileCsv.Custom1.IsValuePresent)
            {
                return true;
            }

            // Reached when the document CSV is not enabled or Custom1 is unmapped, so the picklist
            // file alone decides.
            return CustomPicklistCsv1.Target_Path_Valid;
        }
    }
    /// <summary>
    /// Same two routes as slot 1, using Custom2 and picklist 2.
    /// </summary>
    public bool Include_CustomDefinition2_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && DocumentFileCsv.Custom2.IsValuePresent)
            {
                return true;
            }

            return CustomPicklistCsv2.Target_Path_Valid;
        }
    }
    /// <summary>
    /// Same two routes as slot 1, using Custom3 and picklist 3.
    /// </summary>
    public bool Include_CustomDefinition3_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && DocumentFileCsv.Custom3.IsValuePresent)
            {
                return true;
            }

            return CustomPicklistCsv3.Target_Path_Valid;
        }
    }
    /// <summary>
    /// Same two routes as slot 1, using Custom4 and picklist 4.
    /// </summary>
    public bool Include_CustomDefinition4_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && DocumentFileCsv.Custom4.IsValuePresent)
            {
                return true;
            }

            return CustomPicklistCsv4.Target_Path_Valid;
        }
    }
    /// <summary>
    /// Same two routes as slot 1, using Custom5 and picklist 5.
    /// </summary>
    public bool Include_CustomDefinition5_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && DocumentFileCsv.Custom5.IsValuePresent)
            {
                return true;
            }

            return CustomPicklistCsv5.Target_Path_Valid;
        }
    }
    /// <summary>
    /// Same two routes as slot 1, using Custom6 and picklist 6.
    /// </summary>
    public bool Include_CustomDefinition6_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && DocumentFileCsv.Custom6.IsValuePresent)
            {
                return true;
            }

            return CustomPicklistCsv6.Target_Path_Valid;
        }
    }
    /// <summary>
    /// Same two routes as slot 1, using Custom7 and picklist 7.
    /// </summary>
    public bool Include_CustomDefinition7_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled
              && DocumentFileCsv.Custom7.IsValuePresent)
            {
                return true;
            }

            return CustomPicklistCsv7.Target_Path_Valid;
        }
    }
    /// <summary>
    /// Only custom slot 1 has a value flag; it requires an enabled document CSV with Custom1 mapped
    /// and ignores the picklist CSV path.
    /// </summary>
    public bool Include_CustomValue1_Enabled
    {
        get
        {
            if (Include_DocumentFile_Enabled)
            {
                return DocumentFileCsv.Custom1.IsValuePresent;
            }

            return false;
        }
    }
}
