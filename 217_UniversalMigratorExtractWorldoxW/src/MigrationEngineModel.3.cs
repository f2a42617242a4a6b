/*
 * Turns the extractor's current on-screen state into a fresh MigrationEngineOptions object for the
 * migration engine. Each entity section contributes three things: an include flag, a source path
 * and a config. The include flag is the user's choice combined with that section's enabled flag.
 * The source path and config come from the matching CSV sub-model. The seven custom definitions
 * repeat that pattern slot by slot. Their names are worked out first, because each name depends on
 * two separate CSV column selections.
 */
#pragma warning disable IDE1006 // Naming Styles

using PostSharp.Patterns.Model;
using UniversalMigrator.Csv.Wpf;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Csv.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Worldox.Wpf
{
    public partial class MigrationEngineModel : ExtractorDataModel
    {
        /// <summary>
        /// Builds and returns a new options object on every call, reading the model's properties at
        /// that moment. Later edits to the model do not appear in an options object returned
        /// earlier unless this method is called again. Settings such as the license, cache path and
        /// project values are copied or computed without being gated by any enabled flag.
        /// </summary>
        public MigrationEngineOptions ToOptions()
        {
            // The null-conditional access means a custom column with nothing selected passes null
            // as its name rather than throwing. For example, if DocumentFileCsv.Custom1.GetValue()
            // returns null, the first argument is null. The picklist code argument is handled the
            // same way on its own, so either argument, or both, may be null when
            // CustomDefinitionName receives them. Whatever CustomDefinitionName returns becomes
            // Include_CustomDefinition1_Name below.
            var CustomDefinitionName1 = CustomDefinitionName(DocumentFileCsv.Custom1.GetValue()?.Name, CustomPicklistCsv1.Code.GetValue()?.Name);
            // Same rule for slot 2. It pairs the document file's Custom2 column with the code
            // column of the second picklist CSV, and slots 3 to 7 follow with matching numbers.
            var CustomDefinitionName2 = CustomDefinitionName(DocumentFileCsv.Custom2.GetValue()?.Name, CustomPicklistCsv2.Code.GetValue()?.Name);
            var CustomDefinitionName3 = CustomDefinitionName(DocumentFileCsv.Custom3.GetValue()?.Name, CustomPicklistCsv3.Code.GetValue()?.Name);
            var CustomDefinitionName4 = CustomDefinitionName(DocumentFileCsv.Custom4.GetValue()?.Name, CustomPicklistCsv4.Code.GetValue()?.Name);
            var CustomDefinitionName5 = CustomDefinitionName(DocumentFileCsv.Custom5.GetValue()?.Name, CustomPicklistCsv5.Code.GetValue()?.Name);
            var CustomDefinitionName6 = CustomDefinitionName(DocumentFileCsv.Custom6.GetValue()?.Name, CustomPicklistCsv6.Code.GetValue()?.Name);
            // All seven names are stored in locals first, then assigned to the matching
            // Include_CustomDefinitionN_Name in the initializer.
            var CustomDefinitionName7 = CustomDefinitionName(DocumentFileCsv.Custom7.GetValue()?.Name, CustomPicklistCsv7.Code.GetValue()?.Name);
            // Nearly every include flag here is an AND of the user's choice and its _Enabled flag.
            // A choice left on while its section is disabled therefore sends false. For example,
            // Include_Contact true with Include_Contact_Enabled false gives Include_Contact false.
            // The document category flag reduces to Include_DocumentCategory AND (category 1
            // enabled OR category 2 enabled). So with category 1 disabled, category 2 enabled and
            // the choice on, the result is true. Version notes use the document-file choice
            // together with their own enabled flag. Every source object is built with Enabled =
            // true and the CSV's target path, whatever the include flag says. Configs are likewise
            // fetched for every section, so each GetConfig call runs even for excluded sections.
            // The include flags for missing contacts, matters, categories, users and picklist
            // options follow the same AND rule. Those expressions list the choice first and the
            // enabled flag second, which gives the same result.
            return new MigrationEngineOptions()
            {
            	License_Engine = this.License_Engine,
                Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
				Project_Create = IProject_Create(),
				Project_Database = IProject_Database(),
                Include_User = Include_User_Enabled && this.Include_User,
                Include_User_Source = new Include_User_Source() { Enabled = true, Value = UserCsv.Target_Path },
                Include_User_Config = UserCsv.ToConfiguration(),
                Include_DocumentFile = Include_DocumentFile_Enabled && this.Include_DocumentFile,
                Include_DocumentFile_Source = new Include_DocumentFile_Source() { Enabled = true, Value = DocumentFileCsv.Target_Path },
                Include_DocumentFile_Config = DocumentFileCsv.GetConfig(),
                Include_DocumentFile_Projects_Convert = Include_DocumentFile_Projects_Convert,
                Include_DocumentFileVersionNote = Include_DocumentFileVersionNote_Enabled && this.Include_DocumentFile,
                Include_DocumentCategory = ( Include_DocumentCategory1_Enabled && this.Include_DocumentCategory ) || ( Include_DocumentCategory2_Enabled && this.Include_DocumentCategory ),
                Include_DocumentCategory1_Source = new Include_DocumentCategory1_Source() { Enabled = true, Value = DocumentCategory1Csv.Target_Path },
                Include_DocumentCategory1_Config = DocumentCategory1Csv.GetConfig(),
                Include_DocumentCategory2_Source = new Include_DocumentCategory2_Source() { Enabled = true, Value = DocumentCategory2Csv.Target_Path },
                Include_DocumentCategory2_Config = DocumentCategory2Csv.GetConfig(),
                Include_Contact = Include_Contact_Enabled && this.Include_Contact,
                Include_Contact_Source = new Include_Contact_Source() { Enabled = true, Value = ContactCsv.Target_Path },
                Include_Contact_Config = ContactCsv.GetConfig(),
                Include_Matter = Include_Matter_Enabled && this.Include_Matter,
                Include_Matter_Source = new Include_Matter_Source() { Enabled = true, Value = MatterCsv.Target_Path },
                Include_Matter_Config = MatterCsv.GetConfig(),
                Include_CustomDefinition1 = Include_CustomDefinition1_Enabled && Include_CustomDefinition1,
                Include_CustomDefinition2 = Include_CustomDefinition2_Enabled && Include_CustomDefinition2,
                Include_CustomDefinition3 = Include_CustomDefinition3_Enabled && Include_CustomDefinition3,
                Include_CustomDefinition4 = Include_CustomDefinition4_Enabled && Include_CustomDefinition4,
                Include_CustomDefinition5 = Include_CustomDefinition5_Enabled && Include_CustomDefinition5,
                Include_CustomDefinition6 = Include_CustomDefinition6_Enabled && Include_CustomDefinition6,
                Include_CustomDefinition7 = Include_CustomDefinition7_Enabled && Include_CustomDefinition7,
                Include_CustomValue1 = Include_CustomValue1_Enabled && Include_CustomValue1,
                Include_CustomValue2 = Include_CustomValue2_Enabled && Include_CustomValue2,
                Include_CustomValue3 = Include_CustomValue3_Enabled && Include_CustomValue3,
                Include_CustomValue4 = Include_CustomValue4_Enabled && Include_CustomValue4,
                Include_CustomValue5 = Include_CustomValue5_Enabled && Include_CustomValue5,
                Include_CustomValue6 = Include_CustomValue6_Enabled && Include_CustomValue6,
                Include_CustomValue7 = Include_CustomValue7_Enabled && Include_CustomValue7,
                Include_CustomDefinition1_PicklistSource = new Include_CustomDefinition1_PicklistSource() { Enabled = true, Value = CustomPicklistCsv1.Target_Path },
                Include_CustomDefinition2_PicklistSource = new Include_CustomDefinition2_PicklistSource() { Enabled = true, Value = CustomPicklistCsv2.Target_Path },
                Include_CustomDefinition3_PicklistSource = new Include_CustomDefinition3_PicklistSource() { Enabled = true, Value = CustomPicklistCsv3.Target_Path },
                Include_CustomDefinition4_PicklistSource = new Include_CustomDefinition4_PicklistSource() { Enabled = true, Value = CustomPicklistCsv4.Target_Path },
                Include_CustomDefinition5_PicklistSource = new Include_CustomDefinition5_PicklistSource() { Enabled = true, Value = CustomPicklistCsv5.Target_Path },
                Include_CustomDefinition6_PicklistSource = new Include_CustomDefinition6_PicklistSource() { Enabled = true, Value = CustomPicklistCsv6.Target_Path },
                Include_CustomDefinition7_PicklistSource = new Include_CustomDefinition7_PicklistSource() { Enabled = true, Value = CustomPicklistCsv7.Target_Path },
                Include_CustomDefinition_PicklistConfig1 = CustomPicklistCsv1.GetConfig(),
                Include_CustomDefinition_PicklistConfig2 = CustomPicklistCsv2.GetConfig(),
                Include_CustomDefinition_PicklistConfig3 = CustomPicklistCsv3.GetConfig(),
                Include_CustomDefinition_PicklistConfig4 = CustomPicklistCsv4.GetConfig(),
                Include_CustomDefinition_PicklistConfig5 = CustomPicklistCsv5.GetConfig(),
                Include_CustomDefinition_PicklistConfig6 = CustomPicklistCsv6.GetConfig(),
                Include_CustomDefinition_PicklistConfig7 = CustomPicklistCsv7.GetConfig(),
                Include_CustomDefinition1_Name = CustomDefinitionName1,
                Include_CustomDefinition2_Name = CustomDefinitionName2,
                Include_CustomDefinition3_Name = CustomDefinitionName3,
                Include_CustomDefinition4_Name = CustomDefinitionName4,
                Include_CustomDefinition5_Name = CustomDefinitionName5,
                Include_CustomDefinition6_Name = CustomDefinitionName6,
                Include_CustomDefinition7_Name = CustomDefinitionName7,
                Include_MissingContact = Include_MissingContact && Include_MissingContact_Enabled,
                Include_MissingMatter = Include_MissingMatter && Include_MissingMatter_Enabled,
                Include_MissingDocumentCategory = Include_MissingDocumentCategory && Include_MissingDocumentCategory_Enabled,
                Include_MissingUser = Include_MissingUser && Include_MissingUser_Enabled,
                Include_MissingCustomDefinitionPicklist1Options = Include_MissingCustomDefinitionPicklist1Options && Include_MissingCustomDefinitionPicklist1Options_Enabled,
                Include_MissingCustomDefinitionPicklist2Options = Include_MissingCustomDefinitionPicklist2Options && Include_MissingCustomDefinitionPicklist2Options_Enabled,
                Include_MissingCustomDefinitionPicklist3Options = Include_MissingCustomDefinitionPicklist3Options && Include_MissingCustomDefinitionPicklist3Options_Enabled,
                Include_MissingCustomDefinitionPicklist4Options = Include_MissingCustomDefinitionPicklist4Options && Include_MissingCustomDefinitionPicklist4Options_Enabled,
                Include_MissingCustomDefinitionPicklist5Options = Include_MissingCustomDefinitionPicklist5Options && Include_MissingCustomDefinitionPicklist5Options_Enabled,
                Include_MissingCustomDefinitionPicklist6Options = Include_MissingCustomDefinitionPicklist6Options && Include_MissingCustomDefinitionPicklist6Options_Enabled,
                Include_MissingCustomDefinitionPicklist7Options = Include_MissingCustomDefinitionPicklist7Options && Include_MissingCustomDefinitionPicklist7Options_Enabled,
            };
        }
    }
}
