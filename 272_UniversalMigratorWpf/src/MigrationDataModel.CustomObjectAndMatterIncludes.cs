/*
 * Holds independent true/false flags with the Include_ prefix on the migration data model,
 * covering document file version custom fields, custom objects, practice areas, matters, rate
 * classes, reminders, ledger accounts and invoices. Each is a plain auto-property, so it starts
 * false and keeps whatever value was last assigned. Because each is virtual, a derived type may
 * override any of them to add behavior on get or set.
 */
namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// These setters raise no change notification and check nothing, so a flag set true stays
        /// true until it is assigned again.
        /// </summary>
        public virtual bool Include_DocumentFileVersionCustomFieldCategory { get; set; }
        public virtual bool Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_DocumentFileVersionCustomFieldDefinition { get; set; }
        public virtual bool Include_DocumentFileVersionCustomFieldPreset { get; set; }
        public virtual bool Include_DocumentFileVersionCustomFieldValue { get; set; }
        public virtual bool Include_CustomObjectDefinition { get; set; }
        public virtual bool Include_CustomObjectCustomFieldDefinition { get; set; }
        public virtual bool Include_CustomObjectCustomFieldPreset { get; set; }
        /// <summary>
        /// No flag here depends on another: setting Include_CustomObjectCustomFieldValue true
        /// leaves Include_CustomObjectInstance and Include_CustomObjectDefinition false unless they
        /// are set too.
        /// </summary>
        public virtual bool Include_CustomObjectInstance { get; set; }
        public virtual bool Include_CustomObjectCustomFieldValue { get; set; }
        public virtual bool Include_CustomObjectInstanceRelatedContact { get; set; }
        public virtual bool Include_CustomObjectInstanceRelatedMatter { get; set; }
        public virtual bool Include_PracticeArea { get; set; }
        public virtual bool Include_PracticeAreaCustomFieldCategory { get; set; }
        public virtual bool Include_PracticeAreaCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; }
        public virtual bool Include_PracticeAreaCustomFieldDefinition { get; set; }
        public virtual bool Include_PracticeAreaCustomFieldPreset { get; set; }
        public virtual bool Include_PracticeAreaCustomFieldValue { get; set; }
        public virtual bool Include_MatterCategory { get; set; }
        public virtual bool Include_MatterCategoryParticipatingMatter { get; set; }
        /// <summary>
        /// Include_Matter and the nearby matter flags, such as Include_MatterStage and
        /// Include_MatterParticipatingUser, are likewise set and read independently.
        /// </summary>
        public virtual bool Include_Matter { get; set; }
        public virtual bool Include_MatterStage { get; set; }
        public virtual bool Include_RateClass { get; set; }
        public virtual bool Include_RateClassParticipatingUser { get; set; }
        public virtual bool Include_RateClassAssignedToContact { get; set; }
        public virtual bool Include_RateClassAssignedToMatter { get; set; }
        public virtual bool Include_Reminder { get; set; }
        public virtual bool Include_ReminderRelatedTaskEntry { get; set; }
        public virtual bool Include_ReminderRelatedCalendarEntry { get; set; }
        public virtual bool Include_ReminderParticipatingContact { get; set; }
        public virtual bool Include_ReminderParticipatingEmailAddress { get; set; }
        public virtual bool Include_ReminderParticipatingUser { get; set; }
        public virtual bool Include_MatterParticipatingUser { get; set; }
        /// <summary>
        /// On a new model all five ledger and invoice flags read false until each is assigned.
        /// </summary>
        public virtual bool Include_GlBankAccount { get; set; }
        public virtual bool Include_GlCategory { get; set; }
        public virtual bool Include_GlTransaction { get; set; }
        public virtual bool Include_GlActivity { get; set; }
        public virtual bool Include_ApInvoice { get; set; }
    }
}
