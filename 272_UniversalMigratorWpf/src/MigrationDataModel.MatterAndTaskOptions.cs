/*
 * Builds option objects from the UniversalMigrator.Agents namespace out of the model's per-entity
 * include switches, its concurrency limits and its matter-client detection settings. Each builder
 * method creates a new option object on every call and copies one or more of the model's current
 * property values into it. It then returns the result of calling DisabledIsNull or ZeroIsNull on
 * that object. Nothing is cached, so a caller always gets the settings as they stand at call time.
 * None of the methods writes to the model's properties, so they can be called in any order and
 * repeatedly.
 */
using System;
using Framework.Model;
using PostSharp.Patterns.Model;
using PostSharp.Serialization;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// Every Include_ builder in this file has this shape: the model's boolean property of the
        /// same name goes into the option's Include field, and DisabledIsNull is called on the new
        /// object. Its result is what the caller receives, so a caller must be ready for whatever
        /// DisabledIsNull returns for an unticked flag.
        /// </summary>
        public UniversalMigrator.Agents.Include_ApPaymentAllocation IInclude_ApPaymentAllocation()
        {
            return new UniversalMigrator.Agents.Include_ApPaymentAllocation() { Include=this.Include_ApPaymentAllocation }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_MatterTrustAccountBalance IInclude_MatterTrustAccountBalance()
        {
            return new UniversalMigrator.Agents.Include_MatterTrustAccountBalance() { Include=this.Include_MatterTrustAccountBalance }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_ContactTrustAccountBalance IInclude_ContactTrustAccountBalance()
        {
            return new UniversalMigrator.Agents.Include_ContactTrustAccountBalance() { Include=this.Include_ContactTrustAccountBalance }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_MatterCategory IInclude_MatterCategory()
        {
            return new UniversalMigrator.Agents.Include_MatterCategory() { Include=this.Include_MatterCategory }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_MatterCategoryParticipatingMatter IInclude_MatterCategoryParticipatingMatter()
        {
            return new UniversalMigrator.Agents.Include_MatterCategoryParticipatingMatter() { Include=this.Include_MatterCategoryParticipatingMatter }.DisabledIsNull();
        }
        /// <summary>
        /// The matter entity itself has its own switch, separate from its category, stage and
        /// trust-balance switches around it. Each of these entities and relations is therefore
        /// toggled independently through its own builder.
        /// </summary>
        public UniversalMigrator.Agents.Include_Matter IInclude_Matter()
        {
            return new UniversalMigrator.Agents.Include_Matter() { Include=this.Include_Matter }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_MatterStage IInclude_MatterStage()
        {
            return new UniversalMigrator.Agents.Include_MatterStage() { Include=this.Include_MatterStage }.DisabledIsNull();
        }
        /// <summary>
        /// The task-entry builders from here to IInclude_TaskEntryRelatedMatter cover the entry
        /// itself plus its category, notes, assignees and related contacts and matters. Each reads
        /// only its own flag.
        /// </summary>
        public UniversalMigrator.Agents.Include_TaskEntryCategory IInclude_TaskEntryCategory()
        {
            return new UniversalMigrator.Agents.Include_TaskEntryCategory() { Include=this.Include_TaskEntryCategory }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_TaskEntryCategoryParticipatingTaskEntry IInclude_TaskEntryCategoryParticipatingTaskEntry()
        {
            return new UniversalMigrator.Agents.Include_TaskEntryCategoryParticipatingTaskEntry() { Include=this.Include_TaskEntryCategoryParticipatingTaskEntry }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_TaskEntry IInclude_TaskEntry()
        {
            return new UniversalMigrator.Agents.Include_TaskEntry() { Include=this.Include_TaskEntry }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_TaskEntryNote IInclude_TaskEntryNote()
        {
            return new UniversalMigrator.Agents.Include_TaskEntryNote() { Include=this.Include_TaskEntryNote }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_TaskEntryAssignedToContact IInclude_TaskEntryAssignedToContact()
        {
            return new UniversalMigrator.Agents.Include_TaskEntryAssignedToContact() { Include=this.Include_TaskEntryAssignedToContact }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_TaskEntryAssignedToUser IInclude_TaskEntryAssignedToUser()
        {
            return new UniversalMigrator.Agents.Include_TaskEntryAssignedToUser() { Include=this.Include_TaskEntryAssignedToUser }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_TaskEntryRelatedContact IInclude_TaskEntryRelatedContact()
        {
            return new UniversalMigrator.Agents.Include_TaskEntryRelatedContact() { Include=this.Include_TaskEntryRelatedContact }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_TaskEntryRelatedMatter IInclude_TaskEntryRelatedMatter()
        {
            return new UniversalMigrator.Agents.Include_TaskEntryRelatedMatter() { Include=this.Include_TaskEntryRelatedMatter }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_Office IInclude_Office()
        {
            return new UniversalMigrator.Agents.Include_Office() { Include=this.Include_Office }.DisabledIsNull();
        }

        /// <summary>
        /// The office participation builders reflect one relation each (users, matters, contacts).
        /// Ticking a participation flag does not touch the IInclude_Office flag; these builders
        /// read only their own property.
        /// </summary>
        public UniversalMigrator.Agents.Include_OfficeParticipatingUser IInclude_OfficeParticipatingUser()
        {
            return new UniversalMigrator.Agents.Include_OfficeParticipatingUser() { Include=this.Include_OfficeParticipatingUser }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_OfficeParticipatingMatter IInclude_OfficeParticipatingMatter()
        {
            return new UniversalMigrator.Agents.Include_OfficeParticipatingMatter() { Include=this.Include_OfficeParticipatingMatter }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_OfficeParticipatingContact IInclude_OfficeParticipatingContact()
        {
            return new UniversalMigrator.Agents.Include_OfficeParticipatingContact() { Include=this.Include_OfficeParticipatingContact }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_User IInclude_User()
        {
            return new UniversalMigrator.Agents.Include_User() { Include=this.Include_User }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_UserCategory IInclude_UserCategory()
        {
            return new UniversalMigrator.Agents.Include_UserCategory() { Include=this.Include_UserCategory }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_UserCategoryCustomFieldValue IInclude_UserCategoryCustomFieldValue()
        {
            return new UniversalMigrator.Agents.Include_UserCategoryCustomFieldValue() { Include=this.Include_UserCategoryCustomFieldValue }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_UserCategoryParticipatingUser IInclude_UserCategoryParticipatingUser()
        {
            return new UniversalMigrator.Agents.Include_UserCategoryParticipatingUser() { Include=this.Include_UserCategoryParticipatingUser }.DisabledIsNull();
        }

        /// <summary>
        /// Error and damage switches follow the same Include pattern as the entity switches. They
        /// still go through DisabledIsNull, so they behave like any other include flag.
        /// </summary>
        public UniversalMigrator.Agents.Include_Error IInclude_Error()
        {
            return new UniversalMigrator.Agents.Include_Error() { Include=this.Include_Error }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_Damage IInclude_Damage()
        {
            return new UniversalMigrator.Agents.Include_Damage() { Include=this.Include_Damage }.DisabledIsNull();
        }
        /// <summary>
        /// The insurance-policy builders use the same pattern as the rest; only the spacing around
        /// the equals sign differs.
        /// </summary>
        public UniversalMigrator.Agents.Include_InsurancePolicy IInclude_InsurancePolicy()
        {
            return new UniversalMigrator.Agents.Include_InsurancePolicy() { Include = this.Include_InsurancePolicy }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_InsurancePolicyRelatedMatter IInclude_InsurancePolicyRelatedMatter()
        {
            return new UniversalMigrator.Agents.Include_InsurancePolicyRelatedMatter() { Include = this.Include_InsurancePolicyRelatedMatter }.DisabledIsNull();
        }
        public UniversalMigrator.Agents.Include_InsurancePolicyParticipatingContact IInclude_InsurancePolicyParticipatingContact()
        {
            return new UniversalMigrator.Agents.Include_InsurancePolicyParticipatingContact() { Include = this.Include_InsurancePolicyParticipatingContact }.DisabledIsNull();
        }

        /// <summary>
        /// The Limit here comes from Migration_Threads, not a property named after the option.
        /// ZeroIsNull is used instead of DisabledIsNull because this is a numeric limit, and zero
        /// is the value singled out rather than false.
        /// </summary>
        public UniversalMigrator.Agents.Concurrent_Items IConcurrent_Items()
        {
            return new UniversalMigrator.Agents.Concurrent_Items() { Limit=this.Migration_Threads }.ZeroIsNull();
        }

        /// <summary>
        /// Unlike its neighbours, this builder writes the return type and constructor without the
        /// UniversalMigrator.Agents prefix. The model property that shares the type's name supplies
        /// the Limit, and it passes through ZeroIsNull just like the thread limit above.
        /// </summary>
        public Concurrent_Http_Requests IConcurrent_Http_Requests()
        {
            return new Concurrent_Http_Requests() { Limit=this.Concurrent_Http_Requests }.ZeroIsNull();
        }

        /// <summary>
        /// This switch is declared alongside its builder and is read by
        /// IDetect_MatterClient_When_OnlyOneContactIsLinked alone.
        /// </summary>
        public Boolean Detect_MatterClient_When_OnlyOneContactIsLinked { get; set; }
        /// <summary>
        /// Only the switch is copied, into Enabled rather than Include. This detection option
        /// carries no extra value, unlike the role-based one below.
        /// </summary>
        public UniversalMigrator.Agents.Detect_MatterClient_When_OnlyOneContactIsLinked IDetect_MatterClient_When_OnlyOneContactIsLinked()
        {
            return new UniversalMigrator.Agents.Detect_MatterClient_When_OnlyOneContactIsLinked() { Enabled=this.Detect_MatterClient_When_OnlyOneContactIsLinked }.DisabledIsNull();
        }

        /// <summary>
        /// The switch, the text and the optional regex below are consumed together by
        /// IDetect_MatterClient_When_ContactHasRole. The switch becomes Enabled, and the two
        /// strings are merged into a single match value.
        /// </summary>
        public Boolean Detect_MatterClient_When_ContactHasRole { get; set; }
        public String Detect_MatterClient_When_ContactHasRole_Text { get; set; }
        /// <summary>
        /// Declared nullable so the regex can be left unset. It is handed to
        /// MatchOption.FromStrings unchanged, next to the text, which leaves FromStrings to decide
        /// how the two are combined.
        /// </summary>
        public String? Detect_MatterClient_When_ContactHasRole_Regex { get; set; }
        public UniversalMigrator.Agents.Detect_MatterClient_When_ContactHasRole IDetect_MatterClient_When_ContactHasRole()
        {
            // The object initializer evaluates MatchOption.FromStrings before DisabledIsNull is
            // called. The text and regex are therefore converted even when the switch is off, and
            // any failure inside FromStrings surfaces regardless of Enabled.
            return new UniversalMigrator.Agents.Detect_MatterClient_When_ContactHasRole() { Enabled=this.Detect_MatterClient_When_ContactHasRole, Value=UniversalMigrator.Agents.MatchOption.FromStrings(this.Detect_MatterClient_When_ContactHasRole_Text, this.Detect_MatterClient_When_ContactHasRole_Regex) }.DisabledIsNull();
        }
    }
}
