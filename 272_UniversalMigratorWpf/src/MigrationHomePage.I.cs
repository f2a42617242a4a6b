/*
 * Exposes migration options held on MigrationDataModel in two ways. One public method packages the
 * document file version security switch into an Include_DocumentFileVersionSecurity object and
 * passes it through FlagOptions.DisabledIsNull. Everything else is private get/set pairs over path
 * strings and boolean include flags. Each pair touches exactly one member, so reading or writing
 * one option never changes another, and the calls need no particular order. The boolean pairs fall
 * into families by record area, mostly five flags each, plus separate tag, custom object and
 * office groups.
 */
namespace UniversalMigrator.Wpf
{
    using UniversalMigrator.Agents;

    public partial class MigrationDataModel
    {
        /// <summary>
        /// Builds the option object from the current value of Include_DocumentFileVersionSecurity
        /// instead of returning a stored instance. The result therefore reflects the model at the
        /// moment of the call, and a new wrapper is created every time. The caller gets whatever
        /// FlagOptions.DisabledIsNull returns for that wrapper, which need not be the object built
        /// on the previous line, so callers should handle that helper's result exactly as returned.
        /// </summary>
        public Include_DocumentFileVersionSecurity IInclude_DocumentFileVersionSecurity()
        {
            // The object initializer copies the model member into Include once, at construction.
            // Changing the model member later does not reach into a wrapper that has already been
            // handed out; call this method again to pick up the new setting.
            Include_DocumentFileVersionSecurity x = new Include_DocumentFileVersionSecurity() { Include = this.Include_DocumentFileVersionSecurity };
            // The generic type argument is written out explicitly. This method adds nothing to the
            // helper's return value; it passes it straight back.
            return FlagOptions.DisabledIsNull<Include_DocumentFileVersionSecurity>(x);
        }

        /// <summary>
        /// Returns the diagnostic content cache path exactly as stored, with no defaulting,
        /// trimming or existence check. A null or empty value comes back as null or empty, so code
        /// that builds file names from it must handle those cases itself.
        /// </summary>
        private string GetDiagnosticContentCachePathPath()
        {
            return this.Include_DiagnosticContent_CachePath_Path;
        }

        /// <summary>
        /// Stores x as the diagnostic content cache path without validation. Null, empty, relative
        /// or non-existent paths are all accepted here, and the previous value is simply
        /// overwritten, so any checking belongs where the path is used.
        /// </summary>
        private void SetDiagnosticContentCachePathPath(string x)
        {
            this.Include_DiagnosticContent_CachePath_Path = x;
        }

        /// <summary>
        /// Reads the document content cache path as held. Like every path getter in this class it
        /// does no normalisation, so two spellings of the same folder, such as one with and one
        /// without a trailing separator, stay distinct strings.
        /// </summary>
        private string GetDocumentContentCachePathPath()
        {
            return this.Include_DocumentContent_CachePath_Path;
        }

        /// <summary>
        /// Overwrites the document content cache path with x as given. Nothing here records the old
        /// value, compares the two, or creates the folder.
        /// </summary>
        private void SetDocumentContentCachePathPath(string x)
        {
            this.Include_DocumentContent_CachePath_Path = x;
        }

        /// <summary>
        /// Returns the document content human path. This member is separate from the document
        /// content cache path above, so setting one never changes the other, even though both
        /// belong to document content.
        /// </summary>
        private string GetDocumentContentHumanPathPath()
        {
            return this.Include_DocumentContent_HumanPath_Path;
        }

        /// <summary>
        /// Assigns x directly to the human path member, with no null or format checks, in the same
        /// way as the cache path setters.
        /// </summary>
        private void SetDocumentContentHumanPathPath(string x)
        {
            this.Include_DocumentContent_HumanPath_Path = x;
        }

        /// <summary>
        /// Returns the output log cache path unchanged. An unset value is returned as whatever the
        /// member currently holds; no fallback location is substituted here.
        /// </summary>
        private string GetOutputLogCachePathPath()
        {
            return this.Include_OutputLog_CachePath_Path;
        }

        /// <summary>
        /// Writes the output log cache path verbatim, including any surrounding whitespace, because
        /// no trimming is applied before the assignment.
        /// </summary>
        private void SetOutputLogCachePathPath(string x)
        {
            this.Include_OutputLog_CachePath_Path = x;
        }

        /// <summary>
        /// Reads the cache path for filter ids from CSV. This member uses the Filter_ prefix, while
        /// the other paths in this class use Include_, so a search for path settings has to cover
        /// both prefixes.
        /// </summary>
        private string GetFilterIdsFromCsvCachePathPath()
        {
            return this.Filter_Ids_FromCsv_CachePath_Path;
        }

        /// <summary>
        /// Replaces the filter ids CSV cache path with x. This setter does not open, read or parse
        /// the file, so a wrong path is not detected at the moment it is set.
        /// </summary>
        private void SetFilterIdsFromCsvCachePathPath(string x)
        {
            this.Filter_Ids_FromCsv_CachePath_Path = x;
        }

        /// <summary>
        /// Unmapped entity and unmapped relationship are two independent flags. Turning one off
        /// leaves the other as it was, so relationships can remain enabled while entities are
        /// disabled at this level.
        /// </summary>
        private bool GetIncludeUnmappedEntity()
        {
            return this.Include_UnmappedEntity;
        }

        /// <summary>
        /// Assigns x straight to Include_UnmappedEntity; the relationship flag is not touched.
        /// </summary>
        private void SetIncludeUnmappedEntity(bool x)
        {
            this.Include_UnmappedEntity = x;
        }

        /// <summary>
        /// Returns the unmapped relationship flag as stored, independent of the entity flag above.
        /// </summary>
        private bool GetIncludeUnmappedRelationship()
        {
            return this.Include_UnmappedRelationship;
        }

        private void SetIncludeUnmappedRelationship(bool x)
        {
            this.Include_UnmappedRelationship = x;
        }

        /// <summary>
        /// Include_Tag and the TagRelated flags after it are separate booleans. Setting Include_Tag
        /// to false here does not clear the contact, matter, document file, document folder or
        /// ArInvoice related flags, so any dependency between them must be enforced by the code
        /// that reads them.
        /// </summary>
        private bool GetIncludeTag()
        {
            return this.Include_Tag;
        }

        /// <summary>
        /// Writes only Include_Tag. The five related flags keep their previous values whatever x
        /// is.
        /// </summary>
        private void SetIncludeTag(bool x)
        {
            this.Include_Tag = x;
        }

        /// <summary>
        /// Related-contact tag flag, returned as stored; it is the first of five related flags in
        /// the tag group, each with its own pair.
        /// </summary>
        private bool GetIncludeTagRelatedContact()
        {
            return this.Include_TagRelatedContact;
        }

        private void SetIncludeTagRelatedContact(bool x)
        {
            this.Include_TagRelatedContact = x;
        }

        private bool GetIncludeTagRelatedMatter()
        {
            return this.Include_TagRelatedMatter;
        }

        private void SetIncludeTagRelatedMatter(bool x)
        {
            this.Include_TagRelatedMatter = x;
        }

        /// <summary>
        /// The document file and document folder related flags are distinct members, so enabling
        /// tags on files does not enable them on folders.
        /// </summary>
        private bool GetIncludeTagRelatedDocumentFile()
        {
            return this.Include_TagRelatedDocumentFile;
        }

        private void SetIncludeTagRelatedDocumentFile(bool x)
        {
            this.Include_TagRelatedDocumentFile = x;
        }

        private bool GetIncludeTagRelatedDocumentFolder()
        {
            return this.Include_TagRelatedDocumentFolder;
        }

        private void SetIncludeTagRelatedDocumentFolder(bool x)
        {
            this.Include_TagRelatedDocumentFolder = x;
        }

        /// <summary>
        /// The ArInvoice pair closes the tag group. The member is spelled ArInvoice, and a text
        /// search has to match that spelling.
        /// </summary>
        private bool GetIncludeTagRelatedArInvoice()
        {
            return this.Include_TagRelatedArInvoice;
        }

        private void SetIncludeTagRelatedArInvoice(bool x)
        {
            this.Include_TagRelatedArInvoice = x;
        }

        /// <summary>
        /// The unprefixed custom field family begins here. It has the same five-flag shape that
        /// each per-area family below repeats: category, category participating definition,
        /// definition, preset and value.
        /// </summary>
        private bool GetIncludeCustomFieldCategory()
        {
            return this.Include_CustomFieldCategory;
        }

        private void SetIncludeCustomFieldCategory(bool x)
        {
            this.Include_CustomFieldCategory = x;
        }

        /// <summary>
        /// This pair's member name uses the plural Definitions, while every per-area family below
        /// uses the singular Definition. A text search for one form will miss the other.
        /// </summary>
        private bool GetIncludeCustomFieldCategoryParticipatingCustomFieldDefinitions()
        {
            return this.Include_CustomFieldCategoryParticipatingCustomFieldDefinitions;
        }

        private void SetIncludeCustomFieldCategoryParticipatingCustomFieldDefinitions(bool x)
        {
            this.Include_CustomFieldCategoryParticipatingCustomFieldDefinitions = x;
        }

        /// <summary>
        /// Definition flag for the unprefixed family, returned unchanged and separate from the
        /// category flags above it.
        /// </summary>
        private bool GetIncludeCustomFieldDefinition()
        {
            return this.Include_CustomFieldDefinition;
        }

        private void SetIncludeCustomFieldDefinition(bool x)
        {
            this.Include_CustomFieldDefinition = x;
        }

        /// <summary>
        /// Preset flag, independent of the definition flag. Presets can be enabled here while
        /// definitions are disabled, because neither accessor checks the other.
        /// </summary>
        private bool GetIncludeCustomFieldPreset()
        {
            return this.Include_CustomFieldPreset;
        }

        private void SetIncludeCustomFieldPreset(bool x)
        {
            this.Include_CustomFieldPreset = x;
        }

        /// <summary>
        /// Value flag for the unprefixed family. Like the rest of the family, it is stored apart
        /// from the Contact, Matter and other area-specific value flags.
        /// </summary>
        private bool GetIncludeCustomFieldValue()
        {
            return this.Include_CustomFieldValue;
        }

        private void SetIncludeCustomFieldValue(bool x)
        {
            this.Include_CustomFieldValue = x;
        }

        /// <summary>
        /// Contact family: five pairs, each mapping one-to-one onto its Include_Contact member. No
        /// pair reads or sets a sibling, so a combination such as value enabled with definition
        /// disabled is possible at this level.
        /// </summary>
        private bool GetIncludeContactCustomFieldCategory()
        {
            return this.Include_ContactCustomFieldCategory;
        }

        private void SetIncludeContactCustomFieldCategory(bool x)
        {
            this.Include_ContactCustomFieldCategory = x;
        }

        /// <summary>
        /// Category participating definition flag for contacts; it is separate from both the
        /// contact category flag and the contact definition flag.
        /// </summary>
        private bool GetIncludeContactCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeContactCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeContactCustomFieldDefinition()
        {
            return this.Include_ContactCustomFieldDefinition;
        }

        private void SetIncludeContactCustomFieldDefinition(bool x)
        {
            this.Include_ContactCustomFieldDefinition = x;
        }

        private bool GetIncludeContactCustomFieldPreset()
        {
            return this.Include_ContactCustomFieldPreset;
        }

        private void SetIncludeContactCustomFieldPreset(bool x)
        {
            this.Include_ContactCustomFieldPreset = x;
        }

        private bool GetIncludeContactCustomFieldValue()
        {
            return this.Include_ContactCustomFieldValue;
        }

        private void SetIncludeContactCustomFieldValue(bool x)
        {
            this.Include_ContactCustomFieldValue = x;
        }

        /// <summary>
        /// Matter family, with the same five-flag shape as the contact family and entirely separate
        /// members.
        /// </summary>
        private bool GetIncludeMatterCustomFieldCategory()
        {
            return this.Include_MatterCustomFieldCategory;
        }

        private void SetIncludeMatterCustomFieldCategory(bool x)
        {
            this.Include_MatterCustomFieldCategory = x;
        }

        /// <summary>
        /// Matter category participating definition flag, returned as stored.
        /// </summary>
        private bool GetIncludeMatterCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeMatterCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeMatterCustomFieldDefinition()
        {
            return this.Include_MatterCustomFieldDefinition;
        }

        private void SetIncludeMatterCustomFieldDefinition(bool x)
        {
            this.Include_MatterCustomFieldDefinition = x;
        }

        private bool GetIncludeMatterCustomFieldPreset()
        {
            return this.Include_MatterCustomFieldPreset;
        }

        private void SetIncludeMatterCustomFieldPreset(bool x)
        {
            this.Include_MatterCustomFieldPreset = x;
        }

        private bool GetIncludeMatterCustomFieldValue()
        {
            return this.Include_MatterCustomFieldValue;
        }

        private void SetIncludeMatterCustomFieldValue(bool x)
        {
            this.Include_MatterCustomFieldValue = x;
        }

        /// <summary>
        /// The MatterParticipatingContact family uses its own set of members, distinct from both
        /// the Matter and Contact families. Toggling Include_MatterCustomFieldValue or
        /// Include_ContactCustomFieldValue therefore has no effect on the flags in this group.
        /// </summary>
        private bool GetIncludeMatterParticipatingContactCustomFieldCategory()
        {
            return this.Include_MatterParticipatingContactCustomFieldCategory;
        }

        private void SetIncludeMatterParticipatingContactCustomFieldCategory(bool x)
        {
            this.Include_MatterParticipatingContactCustomFieldCategory = x;
        }

        /// <summary>
        /// This flag has the longest member name in the class, but it follows the same
        /// read-as-stored pattern as every other getter here.
        /// </summary>
        private bool GetIncludeMatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeMatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeMatterParticipatingContactCustomFieldDefinition()
        {
            return this.Include_MatterParticipatingContactCustomFieldDefinition;
        }

        private void SetIncludeMatterParticipatingContactCustomFieldDefinition(bool x)
        {
            this.Include_MatterParticipatingContactCustomFieldDefinition = x;
        }

        private bool GetIncludeMatterParticipatingContactCustomFieldPreset()
        {
            return this.Include_MatterParticipatingContactCustomFieldPreset;
        }

        private void SetIncludeMatterParticipatingContactCustomFieldPreset(bool x)
        {
            this.Include_MatterParticipatingContactCustomFieldPreset = x;
        }

        /// <summary>
        /// Value flag closing the matter participating contact family.
        /// </summary>
        private bool GetIncludeMatterParticipatingContactCustomFieldValue()
        {
            return this.Include_MatterParticipatingContactCustomFieldValue;
        }

        private void SetIncludeMatterParticipatingContactCustomFieldValue(bool x)
        {
            this.Include_MatterParticipatingContactCustomFieldValue = x;
        }

        /// <summary>
        /// TimeActivity family, the first of three activity families. Time, expense and fee
        /// activities each keep their own five flags.
        /// </summary>
        private bool GetIncludeTimeActivityCustomFieldCategory()
        {
            return this.Include_TimeActivityCustomFieldCategory;
        }

        private void SetIncludeTimeActivityCustomFieldCategory(bool x)
        {
            this.Include_TimeActivityCustomFieldCategory = x;
        }

        /// <summary>
        /// Time activity category participating definition flag, returned unchanged.
        /// </summary>
        private bool GetIncludeTimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeTimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeTimeActivityCustomFieldDefinition()
        {
            return this.Include_TimeActivityCustomFieldDefinition;
        }

        private void SetIncludeTimeActivityCustomFieldDefinition(bool x)
        {
            this.Include_TimeActivityCustomFieldDefinition = x;
        }

        private bool GetIncludeTimeActivityCustomFieldPreset()
        {
            return this.Include_TimeActivityCustomFieldPreset;
        }

        private void SetIncludeTimeActivityCustomFieldPreset(bool x)
        {
            this.Include_TimeActivityCustomFieldPreset = x;
        }

        private bool GetIncludeTimeActivityCustomFieldValue()
        {
            return this.Include_TimeActivityCustomFieldValue;
        }

        private void SetIncludeTimeActivityCustomFieldValue(bool x)
        {
            this.Include_TimeActivityCustomFieldValue = x;
        }

        /// <summary>
        /// ExpenseActivity family. Its members are separate from the time and fee activity members,
        /// so enabling one activity kind leaves the other two unchanged.
        /// </summary>
        private bool GetIncludeExpenseActivityCustomFieldCategory()
        {
            return this.Include_ExpenseActivityCustomFieldCategory;
        }

        private void SetIncludeExpenseActivityCustomFieldCategory(bool x)
        {
            this.Include_ExpenseActivityCustomFieldCategory = x;
        }

        private bool GetIncludeExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeExpenseActivityCustomFieldDefinition()
        {
            return this.Include_ExpenseActivityCustomFieldDefinition;
        }

        private void SetIncludeExpenseActivityCustomFieldDefinition(bool x)
        {
            this.Include_ExpenseActivityCustomFieldDefinition = x;
        }

        private bool GetIncludeExpenseActivityCustomFieldPreset()
        {
            return this.Include_ExpenseActivityCustomFieldPreset;
        }

        private void SetIncludeExpenseActivityCustomFieldPreset(bool x)
        {
            this.Include_ExpenseActivityCustomFieldPreset = x;
        }

        private bool GetIncludeExpenseActivityCustomFieldValue()
        {
            return this.Include_ExpenseActivityCustomFieldValue;
        }

        private void SetIncludeExpenseActivityCustomFieldValue(bool x)
        {
            this.Include_ExpenseActivityCustomFieldValue = x;
        }

        /// <summary>
        /// FeeActivity family, the last of the three activity families, with the same five-flag
        /// layout.
        /// </summary>
        private bool GetIncludeFeeActivityCustomFieldCategory()
        {
            return this.Include_FeeActivityCustomFieldCategory;
        }

        private void SetIncludeFeeActivityCustomFieldCategory(bool x)
        {
            this.Include_FeeActivityCustomFieldCategory = x;
        }

        private bool GetIncludeFeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeFeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeFeeActivityCustomFieldDefinition()
        {
            return this.Include_FeeActivityCustomFieldDefinition;
        }

        private void SetIncludeFeeActivityCustomFieldDefinition(bool x)
        {
            this.Include_FeeActivityCustomFieldDefinition = x;
        }

        private bool GetIncludeFeeActivityCustomFieldPreset()
        {
            return this.Include_FeeActivityCustomFieldPreset;
        }

        private void SetIncludeFeeActivityCustomFieldPreset(bool x)
        {
            this.Include_FeeActivityCustomFieldPreset = x;
        }

        /// <summary>
        /// Fee activity value flag, returned as stored.
        /// </summary>
        private bool GetIncludeFeeActivityCustomFieldValue()
        {
            return this.Include_FeeActivityCustomFieldValue;
        }

        private void SetIncludeFeeActivityCustomFieldValue(bool x)
        {
            this.Include_FeeActivityCustomFieldValue = x;
        }

        /// <summary>
        /// User family of custom field flags, again five independent pairs.
        /// </summary>
        private bool GetIncludeUserCustomFieldCategory()
        {
            return this.Include_UserCustomFieldCategory;
        }

        private void SetIncludeUserCustomFieldCategory(bool x)
        {
            this.Include_UserCustomFieldCategory = x;
        }

        private bool GetIncludeUserCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeUserCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeUserCustomFieldDefinition()
        {
            return this.Include_UserCustomFieldDefinition;
        }

        private void SetIncludeUserCustomFieldDefinition(bool x)
        {
            this.Include_UserCustomFieldDefinition = x;
        }

        private bool GetIncludeUserCustomFieldPreset()
        {
            return this.Include_UserCustomFieldPreset;
        }

        private void SetIncludeUserCustomFieldPreset(bool x)
        {
            this.Include_UserCustomFieldPreset = x;
        }

        private bool GetIncludeUserCustomFieldValue()
        {
            return this.Include_UserCustomFieldValue;
        }

        private void SetIncludeUserCustomFieldValue(bool x)
        {
            this.Include_UserCustomFieldValue = x;
        }

        /// <summary>
        /// CalendarEntry family. Its members are separate from the TaskEntry family below, even
        /// though both share the same five-flag shape.
        /// </summary>
        private bool GetIncludeCalendarEntryCustomFieldCategory()
        {
            return this.Include_CalendarEntryCustomFieldCategory;
        }

        private void SetIncludeCalendarEntryCustomFieldCategory(bool x)
        {
            this.Include_CalendarEntryCustomFieldCategory = x;
        }

        private bool GetIncludeCalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeCalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeCalendarEntryCustomFieldDefinition()
        {
            return this.Include_CalendarEntryCustomFieldDefinition;
        }

        private void SetIncludeCalendarEntryCustomFieldDefinition(bool x)
        {
            this.Include_CalendarEntryCustomFieldDefinition = x;
        }

        private bool GetIncludeCalendarEntryCustomFieldPreset()
        {
            return this.Include_CalendarEntryCustomFieldPreset;
        }

        private void SetIncludeCalendarEntryCustomFieldPreset(bool x)
        {
            this.Include_CalendarEntryCustomFieldPreset = x;
        }

        private bool GetIncludeCalendarEntryCustomFieldValue()
        {
            return this.Include_CalendarEntryCustomFieldValue;
        }

        private void SetIncludeCalendarEntryCustomFieldValue(bool x)
        {
            this.Include_CalendarEntryCustomFieldValue = x;
        }

        /// <summary>
        /// TaskEntry family, five independent pairs following the calendar entry ones.
        /// </summary>
        private bool GetIncludeTaskEntryCustomFieldCategory()
        {
            return this.Include_TaskEntryCustomFieldCategory;
        }

        private void SetIncludeTaskEntryCustomFieldCategory(bool x)
        {
            this.Include_TaskEntryCustomFieldCategory = x;
        }

        private bool GetIncludeTaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeTaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeTaskEntryCustomFieldDefinition()
        {
            return this.Include_TaskEntryCustomFieldDefinition;
        }

        private void SetIncludeTaskEntryCustomFieldDefinition(bool x)
        {
            this.Include_TaskEntryCustomFieldDefinition = x;
        }

        private bool GetIncludeTaskEntryCustomFieldPreset()
        {
            return this.Include_TaskEntryCustomFieldPreset;
        }

        private void SetIncludeTaskEntryCustomFieldPreset(bool x)
        {
            this.Include_TaskEntryCustomFieldPreset = x;
        }

        private bool GetIncludeTaskEntryCustomFieldValue()
        {
            return this.Include_TaskEntryCustomFieldValue;
        }

        private void SetIncludeTaskEntryCustomFieldValue(bool x)
        {
            this.Include_TaskEntryCustomFieldValue = x;
        }

        /// <summary>
        /// DocumentFolder family. These flags are separate from the DocumentFile and
        /// DocumentFileVersion families that follow.
        /// </summary>
        private bool GetIncludeDocumentFolderCustomFieldCategory()
        {
            return this.Include_DocumentFolderCustomFieldCategory;
        }

        private void SetIncludeDocumentFolderCustomFieldCategory(bool x)
        {
            this.Include_DocumentFolderCustomFieldCategory = x;
        }

        private bool GetIncludeDocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeDocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeDocumentFolderCustomFieldDefinition()
        {
            return this.Include_DocumentFolderCustomFieldDefinition;
        }

        private void SetIncludeDocumentFolderCustomFieldDefinition(bool x)
        {
            this.Include_DocumentFolderCustomFieldDefinition = x;
        }

        private bool GetIncludeDocumentFolderCustomFieldPreset()
        {
            return this.Include_DocumentFolderCustomFieldPreset;
        }

        private void SetIncludeDocumentFolderCustomFieldPreset(bool x)
        {
            this.Include_DocumentFolderCustomFieldPreset = x;
        }

        private bool GetIncludeDocumentFolderCustomFieldValue()
        {
            return this.Include_DocumentFolderCustomFieldValue;
        }

        private void SetIncludeDocumentFolderCustomFieldValue(bool x)
        {
            this.Include_DocumentFolderCustomFieldValue = x;
        }

        /// <summary>
        /// DocumentFile family. These custom field flags do not affect the document file related
        /// tag flag, and they do not affect the document content path settings above.
        /// </summary>
        private bool GetIncludeDocumentFileCustomFieldCategory()
        {
            return this.Include_DocumentFileCustomFieldCategory;
        }

        private void SetIncludeDocumentFileCustomFieldCategory(bool x)
        {
            this.Include_DocumentFileCustomFieldCategory = x;
        }

        private bool GetIncludeDocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeDocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeDocumentFileCustomFieldDefinition()
        {
            return this.Include_DocumentFileCustomFieldDefinition;
        }

        private void SetIncludeDocumentFileCustomFieldDefinition(bool x)
        {
            this.Include_DocumentFileCustomFieldDefinition = x;
        }

        private bool GetIncludeDocumentFileCustomFieldPreset()
        {
            return this.Include_DocumentFileCustomFieldPreset;
        }

        private void SetIncludeDocumentFileCustomFieldPreset(bool x)
        {
            this.Include_DocumentFileCustomFieldPreset = x;
        }

        private bool GetIncludeDocumentFileCustomFieldValue()
        {
            return this.Include_DocumentFileCustomFieldValue;
        }

        private void SetIncludeDocumentFileCustomFieldValue(bool x)
        {
            this.Include_DocumentFileCustomFieldValue = x;
        }

        /// <summary>
        /// DocumentFileVersion family. These custom field flags are unrelated to
        /// Include_DocumentFileVersionSecurity, which the public method at the top packages, so
        /// setting any of them leaves that option object unchanged.
        /// </summary>
        private bool GetIncludeDocumentFileVersionCustomFieldCategory()
        {
            return this.Include_DocumentFileVersionCustomFieldCategory;
        }

        private void SetIncludeDocumentFileVersionCustomFieldCategory(bool x)
        {
            this.Include_DocumentFileVersionCustomFieldCategory = x;
        }

        private bool GetIncludeDocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludeDocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludeDocumentFileVersionCustomFieldDefinition()
        {
            return this.Include_DocumentFileVersionCustomFieldDefinition;
        }

        private void SetIncludeDocumentFileVersionCustomFieldDefinition(bool x)
        {
            this.Include_DocumentFileVersionCustomFieldDefinition = x;
        }

        private bool GetIncludeDocumentFileVersionCustomFieldPreset()
        {
            return this.Include_DocumentFileVersionCustomFieldPreset;
        }

        private void SetIncludeDocumentFileVersionCustomFieldPreset(bool x)
        {
            this.Include_DocumentFileVersionCustomFieldPreset = x;
        }

        /// <summary>
        /// Document file version value flag, returned as stored.
        /// </summary>
        private bool GetIncludeDocumentFileVersionCustomFieldValue()
        {
            return this.Include_DocumentFileVersionCustomFieldValue;
        }

        private void SetIncludeDocumentFileVersionCustomFieldValue(bool x)
        {
            this.Include_DocumentFileVersionCustomFieldValue = x;
        }

        /// <summary>
        /// The custom object group has a different shape from the families above. It has no
        /// category or category participating definition flags, but it adds flags for the object
        /// definition itself and for instances.
        /// </summary>
        private bool GetIncludeCustomObjectDefinition()
        {
            return this.Include_CustomObjectDefinition;
        }

        private void SetIncludeCustomObjectDefinition(bool x)
        {
            this.Include_CustomObjectDefinition = x;
        }

        /// <summary>
        /// Custom field definition flag for custom objects, independent of the object definition
        /// flag just above.
        /// </summary>
        private bool GetIncludeCustomObjectCustomFieldDefinition()
        {
            return this.Include_CustomObjectCustomFieldDefinition;
        }

        private void SetIncludeCustomObjectCustomFieldDefinition(bool x)
        {
            this.Include_CustomObjectCustomFieldDefinition = x;
        }

        /// <summary>
        /// Custom object preset flag, returned unchanged.
        /// </summary>
        private bool GetIncludeCustomObjectCustomFieldPreset()
        {
            return this.Include_CustomObjectCustomFieldPreset;
        }

        private void SetIncludeCustomObjectCustomFieldPreset(bool x)
        {
            this.Include_CustomObjectCustomFieldPreset = x;
        }

        /// <summary>
        /// Instance flag. Clearing it here does not clear the custom object value or related
        /// contact and matter flags below.
        /// </summary>
        private bool GetIncludeCustomObjectInstance()
        {
            return this.Include_CustomObjectInstance;
        }

        private void SetIncludeCustomObjectInstance(bool x)
        {
            this.Include_CustomObjectInstance = x;
        }

        /// <summary>
        /// Custom object value flag. It sits after the instance pair but is read and written
        /// independently of it.
        /// </summary>
        private bool GetIncludeCustomObjectCustomFieldValue()
        {
            return this.Include_CustomObjectCustomFieldValue;
        }

        private void SetIncludeCustomObjectCustomFieldValue(bool x)
        {
            this.Include_CustomObjectCustomFieldValue = x;
        }

        /// <summary>
        /// Related-contact flag for custom object instances. It is separate from the tag group's
        /// related contact flag.
        /// </summary>
        private bool GetIncludeCustomObjectInstanceRelatedContact()
        {
            return this.Include_CustomObjectInstanceRelatedContact;
        }

        private void SetIncludeCustomObjectInstanceRelatedContact(bool x)
        {
            this.Include_CustomObjectInstanceRelatedContact = x;
        }

        /// <summary>
        /// Related-matter flag for custom object instances, mirroring the related-contact pair
        /// above.
        /// </summary>
        private bool GetIncludeCustomObjectInstanceRelatedMatter()
        {
            return this.Include_CustomObjectInstanceRelatedMatter;
        }

        private void SetIncludeCustomObjectInstanceRelatedMatter(bool x)
        {
            this.Include_CustomObjectInstanceRelatedMatter = x;
        }

        /// <summary>
        /// PracticeArea family, the last of the five-flag custom field families.
        /// </summary>
        private bool GetIncludePracticeAreaCustomFieldCategory()
        {
            return this.Include_PracticeAreaCustomFieldCategory;
        }

        private void SetIncludePracticeAreaCustomFieldCategory(bool x)
        {
            this.Include_PracticeAreaCustomFieldCategory = x;
        }

        private bool GetIncludePracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition()
        {
            return this.Include_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition;
        }

        private void SetIncludePracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition(bool x)
        {
            this.Include_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition = x;
        }

        private bool GetIncludePracticeAreaCustomFieldDefinition()
        {
            return this.Include_PracticeAreaCustomFieldDefinition;
        }

        private void SetIncludePracticeAreaCustomFieldDefinition(bool x)
        {
            this.Include_PracticeAreaCustomFieldDefinition = x;
        }

        private bool GetIncludePracticeAreaCustomFieldPreset()
        {
            return this.Include_PracticeAreaCustomFieldPreset;
        }

        private void SetIncludePracticeAreaCustomFieldPreset(bool x)
        {
            this.Include_PracticeAreaCustomFieldPreset = x;
        }

        /// <summary>
        /// Practice area value flag, returned as stored.
        /// </summary>
        private bool GetIncludePracticeAreaCustomFieldValue()
        {
            return this.Include_PracticeAreaCustomFieldValue;
        }

        private void SetIncludePracticeAreaCustomFieldValue(bool x)
        {
            this.Include_PracticeAreaCustomFieldValue = x;
        }

        /// <summary>
        /// The office pairs close the class. Like the tag group, they are independent booleans, so
        /// enabling the office participating matter flag while Include_Office is false is not
        /// prevented here.
        /// </summary>
        private bool GetIncludeOffice()
        {
            return this.Include_Office;
        }

        private void SetIncludeOffice(bool x)
        {
            this.Include_Office = x;
        }

        /// <summary>
        /// Returns the office participating matter flag, separate from the matter custom field
        /// flags.
        /// </summary>
        private bool GetIncludeOfficeParticipatingMatter()
        {
            return this.Include_OfficeParticipatingMatter;
        }

        /// <summary>
        /// Writes only Include_OfficeParticipatingMatter; Include_Office keeps its current value.
        /// </summary>
        private void SetIncludeOfficeParticipatingMatter(bool x)
        {
            this.Include_OfficeParticipatingMatter = x;
        }
    }
}
