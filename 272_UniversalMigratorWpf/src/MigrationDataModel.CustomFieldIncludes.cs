/*
 * Declares boolean auto-properties on the partial MigrationDataModel, one for each custom-field
 * record kind of several entity types. The properties hold no logic and do not read or write one
 * another, so each value is set only through its own setter. They have no initializers, so each
 * starts at the bool default of false unless a constructor assigns it. Because every accessor is
 * virtual, a subclass can override any getter or setter.
 */
namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// The time activity group has only the preset and value flags in this file, unlike the
        /// five-flag groups that follow.
        /// </summary>
        public virtual bool Include_TimeActivityCustomFieldPreset { get; set; }
        public virtual bool Include_TimeActivityCustomFieldValue { get; set; }
        /// <summary>
        /// The expense activity group has five flags: category, category participating definition,
        /// definition, preset and value. Setting one leaves the other four as they were.
        /// </summary>
        public virtual bool Include_ExpenseActivityCustomFieldCategory { get; set; }
        public virtual bool Include_ExpenseActivityCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_ExpenseActivityCustomFieldDefinition { get; set; }
        public virtual bool Include_ExpenseActivityCustomFieldPreset { get; set; }
        public virtual bool Include_ExpenseActivityCustomFieldValue { get; set; }
        /// <summary>
        /// The fee activity group repeats the same five-flag pattern and shares no state with the
        /// expense flags.
        /// </summary>
        public virtual bool Include_FeeActivityCustomFieldCategory { get; set; }
        public virtual bool Include_FeeActivityCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_FeeActivityCustomFieldDefinition { get; set; }
        public virtual bool Include_FeeActivityCustomFieldPreset { get; set; }
        public virtual bool Include_FeeActivityCustomFieldValue { get; set; }
        /// <summary>
        /// The user group follows the same five-flag order.
        /// </summary>
        public virtual bool Include_UserCustomFieldCategory { get; set; }
        public virtual bool Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_UserCustomFieldDefinition { get; set; }
        public virtual bool Include_UserCustomFieldPreset { get; set; }
        public virtual bool Include_UserCustomFieldValue { get; set; }
        /// <summary>
        /// The calendar entry group uses the same five names, with the CalendarEntry prefix.
        /// </summary>
        public virtual bool Include_CalendarEntryCustomFieldCategory { get; set; }
        public virtual bool Include_CalendarEntryCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_CalendarEntryCustomFieldDefinition { get; set; }
        public virtual bool Include_CalendarEntryCustomFieldPreset { get; set; }
        public virtual bool Include_CalendarEntryCustomFieldValue { get; set; }
        /// <summary>
        /// The task entry group uses the same five names, with the TaskEntry prefix.
        /// </summary>
        public virtual bool Include_TaskEntryCustomFieldCategory { get; set; }
        public virtual bool Include_TaskEntryCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_TaskEntryCustomFieldDefinition { get; set; }
        public virtual bool Include_TaskEntryCustomFieldPreset { get; set; }
        public virtual bool Include_TaskEntryCustomFieldValue { get; set; }
        /// <summary>
        /// The document folder flags are kept apart from the document file group below, so each can
        /// be set on its own.
        /// </summary>
        public virtual bool Include_DocumentFolderCustomFieldCategory { get; set; }
        public virtual bool Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_DocumentFolderCustomFieldDefinition { get; set; }
        public virtual bool Include_DocumentFolderCustomFieldPreset { get; set; }
        public virtual bool Include_DocumentFolderCustomFieldValue { get; set; }
        /// <summary>
        /// The document file group is the last five-flag set and mirrors the folder group's order.
        /// </summary>
        public virtual bool Include_DocumentFileCustomFieldCategory { get; set; }
        public virtual bool Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_DocumentFileCustomFieldDefinition { get; set; }
        public virtual bool Include_DocumentFileCustomFieldPreset { get; set; }
        public virtual bool Include_DocumentFileCustomFieldValue { get; set; }
    }
}
