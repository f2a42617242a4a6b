/*
 * Adds public, virtual, read-write properties to the partial MigrationDataModel: all but one are
 * booleans initialised to true, and one is a string with a preset default. The initialisers run
 * when an instance is built, so a new model starts with every flag set and the string filled in
 * until a caller assigns otherwise. Because each property is virtual, a derived type can override
 * its getter or setter, while the auto-implemented accessors here only store and return the value
 * with no checks.
 */
using System.Runtime.CompilerServices;
using PostSharp.Patterns.Model;

namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel 
    {
        /// <summary>
        /// Each flag here defaults to true, so a setting left untouched stays on and only an
        /// explicit assignment of false turns it off.
        /// </summary>
        public virtual bool Include_UserCategory { get; set; } = true;
        public virtual bool Include_UserCategoryCustomFieldValue { get; set; }= true;
        public virtual bool Include_UserCategoryParticipatingUser { get; set; } = true;

        /// <summary>
        /// The setter has no validation, so any string, including null or empty, can be stored. The
        /// default is a fixed literal, not built from other properties.
        /// </summary>
        public virtual string Include_User_DefaultEmailDomain { get; set; } = "lawfirm.example";

        public virtual bool Include_Contact { get; set; } = true;
        public virtual bool Include_ContactCategory { get; set; } = true;
        public virtual bool Include_ContactCategoryParticipatingContact { get; set; } = true;
        public virtual bool Include_ContactPhoneNumber { get; set; } = true;
        public virtual bool Include_ContactEmailAddress { get; set; } = true;
        public virtual bool Include_ContactWebAddress { get; set; } = true;
        public virtual bool Include_ContactPostalAddress { get; set; } = true;
        public virtual bool Include_ContactSocialAddress { get; set; } = true;
        public virtual bool Include_ContactRelatedContact { get; set; } = true;
        public virtual bool Include_ContactRelatedUser { get; set; } = true;
        public virtual bool Include_ContactTrustAccountBalance { get; set; } = true;

        /// <summary>
        /// The properties are independent: setting one changes no other, so clearing a
        /// broader-named flag such as a category leaves its definition, preset and value companions
        /// at true.
        /// </summary>
        public virtual bool Include_CustomFieldCategory { get; set; } = true;
        public virtual bool Include_CustomFieldCategoryParticipatingCustomFieldDefinitions { get; set; } = true;
        public virtual bool Include_CustomFieldDefinition { get; set; } = true;
        public virtual bool Include_CustomFieldPreset { get; set; } = true;
        public virtual bool Include_CustomFieldValue { get; set; } = true;

        public virtual bool Include_ContactCustomFieldCategory { get; set; } = true;
        public virtual bool Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; } = true;
        public virtual bool Include_ContactCustomFieldDefinition { get; set; } = true;
        public virtual bool Include_ContactCustomFieldPreset { get; set; } = true;
        public virtual bool Include_ContactCustomFieldValue { get; set; } = true;

        public virtual bool Include_MatterCustomFieldCategory { get; set; } = true;
        public virtual bool Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; } = true;
        public virtual bool Include_MatterCustomFieldDefinition { get; set; } = true;
        public virtual bool Include_MatterCustomFieldPreset { get; set; } = true;
        public virtual bool Include_MatterCustomFieldValue { get; set; } = true;

        public virtual bool Include_MatterParticipatingContactCustomFieldCategory { get; set; } = true;
        public virtual bool Include_MatterParticipatingContactCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; } = true;
        public virtual bool Include_MatterParticipatingContactCustomFieldDefinition { get; set; } = true;
        public virtual bool Include_MatterParticipatingContactCustomFieldPreset { get; set; } = true;
        public virtual bool Include_MatterParticipatingContactCustomFieldValue { get; set; } = true;

        public virtual bool Include_TimeActivityCustomFieldCategory { get; set; } = true;
        public virtual bool Include_TimeActivityCustomFieldCategoryParticipatingCustomFieldDefinition { get; set; } = true;
        public virtual bool Include_TimeActivityCustomFieldDefinition { get; set; } = true;
    }
}
