/*
 * Holds 23 init-only Include_ settings on top of TargetMigrationEngineOptionsBase, and starts a
 * run in InvokeAsync by passing itself to a new MigrationEngine. As a record it has value
 * semantics: PrintMembers, GetHashCode and Equals each handle the base members first, then every
 * Include_ property in declaration order. As a result, two option sets with matching values
 * compare equal and hash alike. Adding, removing or reordering a property means changing all three
 * methods together; otherwise text output, hashing and equality will no longer match the property
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Tabs3Billing
{
    /// <summary>
    /// The members of TargetMigrationEngineOptionsBase are printed, hashed and compared before any
    /// of this record's own properties, through the base calls in each method below.
    /// </summary>
    public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
    {
        /// <summary>
        /// Every Include_ property is init-only, so a configured options value cannot change after
        /// construction. A property left unset keeps its type's default value. To vary one setting,
        /// use a with-expression, which copies the rest.
        /// </summary>
        public Include_User Include_User { get; init; }
        public Include_PracticeArea Include_PracticeArea { get; init; }
        public Include_Office Include_Office { get; init; }
        public Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { get; init; }
        public Include_Contact Include_Contact { get; init; }
        public Include_ContactNote Include_ContactNote { get; init; }
        public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
        public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
        public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
        public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
        public Include_Matter Include_Matter { get; init; }
        public Include_MatterNote Include_MatterNote { get; init; }
        public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
        public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
        public Include_ActivityTag Include_ActivityTag { get; init; }
        public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; }
        public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; }
        public Include_TimeActivityTemplate Include_TimeActivityTemplate { get; init; }
        public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate { get; init; }
        public Include_TimeActivity Include_TimeActivity { get; init; }
        public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
        public Include_ArInvoice Include_ArInvoice { get; init; }
        /// <summary>
        /// This is the last property, and PrintMembers, GetHashCode and Equals all end with it. A
        /// new property declared after it must be appended after this one in each of the three
        /// methods, so that the order stays the same everywhere.
        /// </summary>
        public Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { get; init; }

        /// <summary>
        /// A new MigrationEngine is created on every call, so separate invocations share no engine
        /// instance. The engine receives this whole record, together with the logger and token.
        /// Items in the resulting sequence are typed only as object, so consumers have to test each
        /// item's type.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(global::Framework.ILogger Logger, global::System.Threading.CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);

        /// <summary>
        /// Produces text of the form MigrationEngineOptions { base members, Include_User = value,
        /// …, Include_ArInvoiceRelatedMatter = value }, with the type name written as a constant
        /// through nameof.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(MigrationEngineOptions));
            builder.Append(" { ");
            // PrintMembers here always returns true, so a space always comes before the closing
            // brace.
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is added only when the base reports that it wrote something, so the
            // member list never begins with a stray comma when the base prints no members.
            if (base.PrintMembers(builder)) builder.Append(", ");
            builder.Append("Include_User"); builder.Append(" = "); builder.Append(this.Include_User); builder.Append(", ");
            builder.Append("Include_PracticeArea"); builder.Append(" = "); builder.Append(this.Include_PracticeArea); builder.Append(", ");
            builder.Append("Include_Office"); builder.Append(" = "); builder.Append(this.Include_Office); builder.Append(", ");
            builder.Append("Include_OfficeParticipatingMatter"); builder.Append(" = "); builder.Append(this.Include_OfficeParticipatingMatter); builder.Append(", ");
            builder.Append("Include_Contact"); builder.Append(" = "); builder.Append(this.Include_Contact); builder.Append(", ");
            builder.Append("Include_ContactNote"); builder.Append(" = "); builder.Append(this.Include_ContactNote); builder.Append(", ");
            builder.Append("Include_ContactPostalAddress"); builder.Append(" = "); builder.Append(this.Include_ContactPostalAddress); builder.Append(", ");
            builder.Append("Include_ContactPhoneNumber"); builder.Append(" = "); builder.Append(this.Include_ContactPhoneNumber); builder.Append(", ");
            builder.Append("Include_ContactEmailAddress"); builder.Append(" = "); builder.Append(this.Include_ContactEmailAddress); builder.Append(", ");
            builder.Append("Include_ContactWebAddress"); builder.Append(" = "); builder.Append(this.Include_ContactWebAddress); builder.Append(", ");
            builder.Append("Include_Matter"); builder.Append(" = "); builder.Append(this.Include_Matter); builder.Append(", ");
            builder.Append("Include_MatterNote"); builder.Append(" = "); builder.Append(this.Include_MatterNote); builder.Append(", ");
            builder.Append("Include_MatterParticipatingContact"); builder.Append(" = "); builder.Append(this.Include_MatterParticipatingContact); builder.Append(", ");
            builder.Append("Include_MatterParticipatingUser"); builder.Append(" = "); builder.Append(this.Include_MatterParticipatingUser); builder.Append(", ");
            builder.Append("Include_ActivityTag"); builder.Append(" = "); builder.Append(this.Include_ActivityTag); builder.Append(", ");
            builder.Append("Include_ActivityTagRelatedTimeActivity"); builder.Append(" = "); builder.Append(this.Include_ActivityTagRelatedTimeActivity); builder.Append(", ");
            builder.Append("Include_ActivityTagRelatedExpenseActivity"); builder.Append(" = "); builder.Append(this.Include_ActivityTagRelatedExpenseActivity); builder.Append(", ");
            builder.Append("Include_TimeActivityTemplate"); builder.Append(" = "); builder.Append(this.Include_TimeActivityTemplate); builder.Append(", ");
            builder.Append("Include_ExpenseActivityTemplate"); builder.Append(" = "); builder.Append(this.Include_ExpenseActivityTemplate); builder.Append(", ");
            builder.Append("Include_TimeActivity"); builder.Append(" = "); builder.Append(this.Include_TimeActivity); builder.Append(", ");
            builder.Append("Include_ExpenseActivity"); builder.Append(" = "); builder.Append(this.Include_ExpenseActivity); builder.Append(", ");
            builder.Append("Include_ArInvoice"); builder.Append(" = "); builder.Append(this.Include_ArInvoice); builder.Append(", ");
            // The final entry has no trailing separator. If a property is added after it, a ", "
            // must be appended here before the new entry.
            builder.Append("Include_ArInvoiceRelatedMatter"); builder.Append(" = "); builder.Append(this.Include_ArInvoiceRelatedMatter);
            // Returning true tells ToString that members were written, and it then adds the space
            // before the brace.
            return true;
        }

        /// <summary>
        /// Starting from the base hash, each step multiplies the running value by -1521134295 and
        /// adds the next property's hash, so the order of properties matters. For example, with a
        /// base hash of 0 and the first two property hashes a and b, the result is (0 * -1521134295
        /// + a) * -1521134295 + b. With a = 1 and b = 0 this gives -1521134295; with a = 0 and b =
        /// 1 it gives 1. The same value in a different property therefore changes the hash.
        /// Products beyond the int range wrap in unchecked arithmetic and throw if the build
        /// enables checked arithmetic.
        /// </summary>
        public override int GetHashCode() =>
            (((((((((((((((((((((((
              base.GetHashCode()) * -1521134295 +
              EqualityComparer<Include_User>.Default.GetHashCode(this.Include_User)) * -1521134295 +
              EqualityComparer<Include_PracticeArea>.Default.GetHashCode(this.Include_PracticeArea)) * -1521134295 +
              EqualityComparer<Include_Office>.Default.GetHashCode(this.Include_Office)) * -1521134295 +
              EqualityComparer<Include_OfficeParticipatingMatter>.Default.GetHashCode(this.Include_OfficeParticipatingMatter)) * -1521134295 +
              EqualityComparer<Include_Contact>.Default.GetHashCode(this.Include_Contact)) * -1521134295 +
              EqualityComparer<Include_ContactNote>.Default.GetHashCode(this.Include_ContactNote)) * -1521134295 +
              EqualityComparer<Include_ContactPostalAddress>.Default.GetHashCode(this.Include_ContactPostalAddress)) * -1521134295 +
              EqualityComparer<Include_ContactPhoneNumber>.Default.GetHashCode(this.Include_ContactPhoneNumber)) * -1521134295 +
              EqualityComparer<Include_ContactEmailAddress>.Default.GetHashCode(this.Include_ContactEmailAddress)) * -1521134295 +
              EqualityComparer<Include_ContactWebAddress>.Default.GetHashCode(this.Include_ContactWebAddress)) * -1521134295 +
              EqualityComparer<Include_Matter>.Default.GetHashCode(this.Include_Matter)) * -1521134295 +
              EqualityComparer<Include_MatterNote>.Default.GetHashCode(this.Include_MatterNote)) * -1521134295 +
              EqualityComparer<Include_MatterParticipatingContact>.Default.GetHashCode(this.Include_MatterParticipatingContact)) * -1521134295 +
              EqualityComparer<Include_MatterParticipatingUser>.Default.GetHashCode(this.Include_MatterParticipatingUser)) * -1521134295 +
              EqualityComparer<Include_ActivityTag>.Default.GetHashCode(this.Include_ActivityTag)) * -1521134295 +
              EqualityComparer<Include_ActivityTagRelatedTimeActivity>.Default.GetHashCode(this.Include_ActivityTagRelatedTimeActivity)) * -1521134295 +
              EqualityComparer<Include_ActivityTagRelatedExpenseActivity>.Default.GetHashCode(this.Include_ActivityTagRelatedExpenseActivity)) * -1521134295 +
              EqualityComparer<Include_TimeActivityTemplate>.Default.GetHashCode(this.Include_TimeActivityTemplate)) * -1521134295 +
              EqualityComparer<Include_ExpenseActivityTemplate>.Default.GetHashCode(this.Include_ExpenseActivityTemplate)) * -1521134295 +
              EqualityComparer<Include_TimeActivity>.Default.GetHashCode(this.Include_TimeActivity)) * -1521134295 +
              EqualityComparer<Include_ExpenseActivity>.Default.GetHashCode(this.Include_ExpenseActivity)) * -1521134295 +
              EqualityComparer<Include_ArInvoice>.Default.GetHashCode(this.Include_ArInvoice)) * -1521134295 +
              EqualityComparer<Include_ArInvoiceRelatedMatter>.Default.GetHashCode(this.Include_ArInvoiceRelatedMatter);

        /// <summary>
        /// Returns true at once for the same instance without comparing members. Otherwise
        /// base.Equals must succeed before any Include_ property is compared, and the &amp;&amp;
        /// chain stops at the first property that differs, in declaration order. Each comparison
        /// uses its type's default equality. Every property compared here also feeds GetHashCode,
        /// which keeps equal options hashing alike. The record's == and != operators call this
        /// method.
        /// </summary>
        public virtual bool Equals(MigrationEngineOptions? other) =>
            ReferenceEquals(this, other) ||
              (base.Equals(other) &&
              EqualityComparer<Include_User>.Default.Equals(this.Include_User, other.Include_User) &&
              EqualityComparer<Include_PracticeArea>.Default.Equals(this.Include_PracticeArea, other.Include_PracticeArea) &&
              EqualityComparer<Include_Office>.Default.Equals(this.Include_Office, other.Include_Office) &&
              EqualityComparer<Include_OfficeParticipatingMatter>.Default.Equals(this.Include_OfficeParticipatingMatter, other.Include_OfficeParticipatingMatter) &&
              EqualityComparer<Include_Contact>.Default.Equals(this.Include_Contact, other.Include_Contact) &&
              EqualityComparer<Include_ContactNote>.Default.Equals(this.Include_ContactNote, other.Include_ContactNote) &&
              EqualityComparer<Include_ContactPostalAddress>.Default.Equals(this.Include_ContactPostalAddress, other.Include_ContactPostalAddress) &&
              EqualityComparer<Include_ContactPhoneNumber>.Default.Equals(this.Include_ContactPhoneNumber, other.Include_ContactPhoneNumber) &&
              EqualityComparer<Include_ContactEmailAddress>.Default.Equals(this.Include_ContactEmailAddress, other.Include_ContactEmailAddress) &&
              EqualityComparer<Include_ContactWebAddress>.Default.Equals(this.Include_ContactWebAddress, other.Include_ContactWebAddress) &&
              EqualityComparer<Include_Matter>.Default.Equals(this.Include_Matter, other.Include_Matter) &&
              EqualityComparer<Include_MatterNote>.Default.Equals(this.Include_MatterNote, other.Include_MatterNote) &&
              EqualityComparer<Include_MatterParticipatingContact>.Default.Equals(this.Include_MatterParticipatingContact, other.Include_MatterParticipatingContact) &&
              EqualityComparer<Include_MatterParticipatingUser>.Default.Equals(this.Include_MatterParticipatingUser, other.Include_MatterParticipatingUser) &&
              EqualityComparer<Include_ActivityTag>.Default.Equals(this.Include_ActivityTag, other.Include_ActivityTag) &&
              EqualityComparer<Include_ActivityTagRelatedTimeActivity>.Default.Equals(this.Include_ActivityTagRelatedTimeActivity, other.Include_ActivityTagRelatedTimeActivity) &&
              EqualityComparer<Include_ActivityTagRelatedExpenseActivity>.Default.Equals(this.Include_ActivityTagRelatedExpenseActivity, other.Include_ActivityTagRelatedExpenseActivity) &&
              EqualityComparer<Include_TimeActivityTemplate>.Default.Equals(this.Include_TimeActivityTemplate, other.Include_TimeActivityTemplate) &&
              EqualityComparer<Include_ExpenseActivityTemplate>.Default.Equals(this.Include_ExpenseActivityTemplate, other.Include_ExpenseActivityTemplate) &&
              EqualityComparer<Include_TimeActivity>.Default.Equals(this.Include_TimeActivity, other.Include_TimeActivity) &&
              EqualityComparer<Include_ExpenseActivity>.Default.Equals(this.Include_ExpenseActivity, other.Include_ExpenseActivity) &&
              EqualityComparer<Include_ArInvoice>.Default.Equals(this.Include_ArInvoice, other.Include_ArInvoice) &&
              EqualityComparer<Include_ArInvoiceRelatedMatter>.Default.Equals(this.Include_ArInvoiceRelatedMatter, other.Include_ArInvoiceRelatedMatter));
    }
}
