/*
 * Holds the settings handed to the migration engine as a record whose Include_ values are set once
 * through init accessors and kept in readonly fields. InvokeAsync passes the whole record to a new
 * MigrationEngine and streams back whatever that engine yields. The record members C# would
 * normally generate, namely ToString with PrintMembers, GetHashCode, Equals, EqualityContract and
 * the copy constructor, are written out by hand, and each walks the same fields in the same order.
 * A setting therefore takes part in printing, hashing, equality and with-copies only if it appears
 * in every one of those members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Agents;

using UniversalMigrator.Metadata;
using UniversalMigrator.Protocol;

using Framework;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ProTempus
{
    /// <summary>
    /// Each hand-written record member chains to TargetMigrationEngineOptionsBase first
    /// (base.PrintMembers, base.GetHashCode, base.Equals, base(original)), so base settings come
    /// before these in the printed text and in the hash.
    /// </summary>
    public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
    {
        /// <summary>
        /// Like every Include_ property, it can only be set in an object initializer or a with
        /// expression; when omitted it keeps the default of its type, held in the readonly field
        /// below.
        /// </summary>
        public Include_PracticeArea Include_PracticeArea
        {
            get => include_PracticeArea;
            init => include_PracticeArea = value;
        }
        /// <summary>
        /// Equals, GetHashCode and the copy constructor read this field directly rather than
        /// through the property, so the field is what decides equality and what copies carry over.
        /// </summary>
        private readonly Include_PracticeArea include_PracticeArea;

        /// <summary>
        /// Comes second in each of the five member lists, right after Include_PracticeArea; that
        /// property order is kept the same throughout the file.
        /// </summary>
        public Include_User Include_User
        {
            get => include_User;
            init => include_User = value;
        }
        private readonly Include_User include_User;

        public Include_Contact Include_Contact
        {
            get => include_Contact;
            init => include_Contact = value;
        }
        private readonly Include_Contact include_Contact;

        public Include_ContactRelatedContact Include_ContactRelatedContact
        {
            get => include_ContactRelatedContact;
            init => include_ContactRelatedContact = value;
        }
        private readonly Include_ContactRelatedContact include_ContactRelatedContact;

        public Include_ContactNote Include_ContactNote
        {
            get => include_ContactNote;
            init => include_ContactNote = value;
        }
        private readonly Include_ContactNote include_ContactNote;

        public Include_ContactEmailAddress Include_ContactEmailAddress
        {
            get => include_ContactEmailAddress;
            init => include_ContactEmailAddress = value;
        }
        private readonly Include_ContactEmailAddress include_ContactEmailAddress;

        public Include_ContactPhoneNumber Include_ContactPhoneNumber
        {
            get => include_ContactPhoneNumber;
            init => include_ContactPhoneNumber = value;
        }
        private readonly Include_ContactPhoneNumber include_ContactPhoneNumber;

        public Include_ContactPostalAddress Include_ContactPostalAddress
        {
            get => include_ContactPostalAddress;
            init => include_ContactPostalAddress = value;
        }
        private readonly Include_ContactPostalAddress include_ContactPostalAddress;

        public Include_ContactWebAddress Include_ContactWebAddress
        {
            get => include_ContactWebAddress;
            init => include_ContactWebAddress = value;
        }
        private readonly Include_ContactWebAddress include_ContactWebAddress;

        public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
        {
            get => include_ContactCustomFieldDefinition;
            init => include_ContactCustomFieldDefinition = value;
        }
        private readonly Include_ContactCustomFieldDefinition include_ContactCustomFieldDefinition;

        public Include_ContactCustomFieldValue Include_ContactCustomFieldValue
        {
            get => include_ContactCustomFieldValue;
            init => include_ContactCustomFieldValue = value;
        }
        private readonly Include_ContactCustomFieldValue include_ContactCustomFieldValue;

        public Include_Matter Include_Matter
        {
            get => include_Matter;
            init => include_Matter = value;
        }
        private readonly Include_Matter include_Matter;

        public Include_MatterParticipatingContact Include_MatterParticipatingContact
        {
            get => include_MatterParticipatingContact;
            init => include_MatterParticipatingContact = value;
        }
        private readonly Include_MatterParticipatingContact include_MatterParticipatingContact;

        public Include_CalendarEntry Include_CalendarEntry
        {
            get => include_CalendarEntry;
            init => include_CalendarEntry = value;
        }
        private readonly Include_CalendarEntry include_CalendarEntry;

        public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
        {
            get => include_CalendarEntryRelatedMatter;
            init => include_CalendarEntryRelatedMatter = value;
        }
        private readonly Include_CalendarEntryRelatedMatter include_CalendarEntryRelatedMatter;

        public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
        {
            get => include_CalendarEntryParticipatingUser;
            init => include_CalendarEntryParticipatingUser = value;
        }
        private readonly Include_CalendarEntryParticipatingUser include_CalendarEntryParticipatingUser;

        public Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition
        {
            get => include_CalendarEntryCustomFieldDefinition;
            init => include_CalendarEntryCustomFieldDefinition = value;
        }
        private readonly Include_CalendarEntryCustomFieldDefinition include_CalendarEntryCustomFieldDefinition;

        public Include_CalendarEntryCustomFieldValue Include_CalendarEntryCustomFieldValue
        {
            get => include_CalendarEntryCustomFieldValue;
            init => include_CalendarEntryCustomFieldValue = value;
        }
        private readonly Include_CalendarEntryCustomFieldValue include_CalendarEntryCustomFieldValue;

        public Include_TimeActivity Include_TimeActivity
        {
            get => include_TimeActivity;
            init => include_TimeActivity = value;
        }
        private readonly Include_TimeActivity include_TimeActivity;

        public Include_ExpenseActivity Include_ExpenseActivity
        {
            get => include_ExpenseActivity;
            init => include_ExpenseActivity = value;
        }
        private readonly Include_ExpenseActivity include_ExpenseActivity;

        public Include_ArInvoice Include_ArInvoice
        {
            get => include_ArInvoice;
            init => include_ArInvoice = value;
        }
        private readonly Include_ArInvoice include_ArInvoice;

        public Include_ArInvoiceRelatedContact Include_ArInvoiceRelatedContact
        {
            get => include_ArInvoiceRelatedContact;
            init => include_ArInvoiceRelatedContact = value;
        }
        private readonly Include_ArInvoiceRelatedContact include_ArInvoiceRelatedContact;

        public Include_DocumentFolder Include_DocumentFolder
        {
            get => include_DocumentFolder;
            init => include_DocumentFolder = value;
        }
        private readonly Include_DocumentFolder include_DocumentFolder;

        public Include_DocumentFile Include_DocumentFile
        {
            get => include_DocumentFile;
            init => include_DocumentFile = value;
        }
        private readonly Include_DocumentFile include_DocumentFile;

        /// <summary>
        /// Last setting in every list below; a setting added after it needs its own line in
        /// PrintMembers, GetHashCode, Equals and the copy constructor, or it will be missing from
        /// the text, ignored by equality and hashing, or reset to its default in with-copies.
        /// </summary>
        public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
        {
            get => include_DocumentFileVersion_Latest;
            init => include_DocumentFileVersion_Latest = value;
        }
        private readonly Include_DocumentFileVersion_Latest include_DocumentFileVersion_Latest;

        /// <summary>
        /// Creates a fresh MigrationEngine on each call and gives it this record together with
        /// Logger and Token, returning the engine's async stream as is, so no engine state is
        /// shared between calls.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
            => new MigrationEngine().InvokeAsync(this, Logger, Token);

    #region Equatable

        /// <summary>
        /// Builds the record text "MigrationEngineOptions { ... }" from the type name, an opening
        /// brace, the member list from PrintMembers and a closing brace; nameof fixes the name at
        /// compile time, so a derived record that does not override ToString still prints
        /// MigrationEngineOptions.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append($"{nameof(MigrationEngineOptions)} {{ ");
            // PrintMembers here always returns true, so a space always goes before the closing
            // brace, giving text ending in "..., Include_DocumentFileVersion_Latest = v }".
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        /// <summary>
        /// Appends "Name = value" for each setting after whatever the base record writes; values go
        /// through string interpolation, so each one shows its own ToString and a null value shows
        /// as empty text.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is added only when the base wrote members; with an empty base the list
            // starts directly at Include_PracticeArea without a leading comma.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            // The first setting has no leading separator and each later line starts with ", ", so
            // entries join as "A = 1, B = 2".
            builder.Append($"{nameof(Include_PracticeArea)} = {Include_PracticeArea}");
            builder.Append($", {nameof(Include_User)} = {Include_User}");
            builder.Append($", {nameof(Include_Contact)} = {Include_Contact}");
            builder.Append($", {nameof(Include_ContactRelatedContact)} = {Include_ContactRelatedContact}");
            builder.Append($", {nameof(Include_ContactNote)} = {Include_ContactNote}");
            builder.Append($", {nameof(Include_ContactEmailAddress)} = {Include_ContactEmailAddress}");
            builder.Append($", {nameof(Include_ContactPhoneNumber)} = {Include_ContactPhoneNumber}");
            builder.Append($", {nameof(Include_ContactPostalAddress)} = {Include_ContactPostalAddress}");
            builder.Append($", {nameof(Include_ContactWebAddress)} = {Include_ContactWebAddress}");
            builder.Append($", {nameof(Include_ContactCustomFieldDefinition)} = {Include_ContactCustomFieldDefinition}");
            builder.Append($", {nameof(Include_ContactCustomFieldValue)} = {Include_ContactCustomFieldValue}");
            builder.Append($", {nameof(Include_Matter)} = {Include_Matter}");
            builder.Append($", {nameof(Include_MatterParticipatingContact)} = {Include_MatterParticipatingContact}");
            builder.Append($", {nameof(Include_CalendarEntry)} = {Include_CalendarEntry}");
            builder.Append($", {nameof(Include_CalendarEntryRelatedMatter)} = {Include_CalendarEntryRelatedMatter}");
            builder.Append($", {nameof(Include_CalendarEntryParticipatingUser)} = {Include_CalendarEntryParticipatingUser}");
            builder.Append($", {nameof(Include_CalendarEntryCustomFieldDefinition)} = {Include_CalendarEntryCustomFieldDefinition}");
            builder.Append($", {nameof(Include_CalendarEntryCustomFieldValue)} = {Include_CalendarEntryCustomFieldValue}");
            builder.Append($", {nameof(Include_TimeActivity)} = {Include_TimeActivity}");
            builder.Append($", {nameof(Include_ExpenseActivity)} = {Include_ExpenseActivity}");
            builder.Append($", {nameof(Include_ArInvoice)} = {Include_ArInvoice}");
            builder.Append($", {nameof(Include_ArInvoiceRelatedContact)} = {Include_ArInvoiceRelatedContact}");
            builder.Append($", {nameof(Include_DocumentFolder)} = {Include_DocumentFolder}");
            builder.Append($", {nameof(Include_DocumentFile)} = {Include_DocumentFile}");
            builder.Append($", {nameof(Include_DocumentFileVersion_Latest)} = {Include_DocumentFileVersion_Latest}");
            // Reporting true tells ToString, and any derived PrintMembers, that members were
            // written, so they add their own separator after this list.
            return true;
        }

        /// <summary>
        /// Folds the base hash and every setting into one int in field order: each step multiplies
        /// the running value by the constant and adds the next field's hash from
        /// EqualityComparer&lt;T&gt;.Default, which accepts null values. It covers exactly the
        /// fields Equals compares, using the same comparers.
        /// </summary>
        public override int GetHashCode()
        {
            // The running hash is multiplied before each add, so moving a line in this list
            // changes the resulting number, though it does not change which records compare equal.
            const int multiplier = -1521134295;
            // Seeds the running value with the base record's hash; for example, if that is 0 and
            // Include_PracticeArea hashes to 7, the next line leaves hash at 0 * multiplier + 7 =
            // 7.
            int hash = base.GetHashCode();
            // Products past the int range wrap around in C#'s default unchecked arithmetic, so
            // large running values are expected here.
            hash = hash * multiplier + EqualityComparer<Include_PracticeArea>.Default.GetHashCode(include_PracticeArea);
            hash = hash * multiplier + EqualityComparer<Include_User>.Default.GetHashCode(include_User);
            hash = hash * multiplier + EqualityComparer<Include_Contact>.Default.GetHashCode(include_Contact);
            hash = hash * multiplier + EqualityComparer<Include_ContactRelatedContact>.Default.GetHashCode(include_ContactRelatedContact);
            hash = hash * multiplier + EqualityComparer<Include_ContactNote>.Default.GetHashCode(include_ContactNote);
            hash = hash * multiplier + EqualityComparer<Include_ContactEmailAddress>.Default.GetHashCode(include_ContactEmailAddress);
            hash = hash * multiplier + EqualityComparer<Include_ContactPhoneNumber>.Default.GetHashCode(include_ContactPhoneNumber);
            hash = hash * multiplier + EqualityComparer<Include_ContactPostalAddress>.Default.GetHashCode(include_ContactPostalAddress);
            hash = hash * multiplier + EqualityComparer<Include_ContactWebAddress>.Default.GetHashCode(include_ContactWebAddress);
            hash = hash * multiplier + EqualityComparer<Include_ContactCustomFieldDefinition>.Default.GetHashCode(include_ContactCustomFieldDefinition);
            hash = hash * multiplier + EqualityComparer<Include_ContactCustomFieldValue>.Default.GetHashCode(include_ContactCustomFieldValue);
            hash = hash * multiplier + EqualityComparer<Include_Matter>.Default.GetHashCode(include_Matter);
            hash = hash * multiplier + EqualityComparer<Include_MatterParticipatingContact>.Default.GetHashCode(include_MatterParticipatingContact);
            hash = hash * multiplier + EqualityComparer<Include_CalendarEntry>.Default.GetHashCode(include_CalendarEntry);
            hash = hash * multiplier + EqualityComparer<Include_CalendarEntryRelatedMatter>.Default.GetHashCode(include_CalendarEntryRelatedMatter);
            hash = hash * multiplier + EqualityComparer<Include_CalendarEntryParticipatingUser>.Default.GetHashCode(include_CalendarEntryParticipatingUser);
            hash = hash * multiplier + EqualityComparer<Include_CalendarEntryCustomFieldDefinition>.Default.GetHashCode(include_CalendarEntryCustomFieldDefinition);
            hash = hash * multiplier + EqualityComparer<Include_CalendarEntryCustomFieldValue>.Default.GetHashCode(include_CalendarEntryCustomFieldValue);
            hash = hash * multiplier + EqualityComparer<Include_TimeActivity>.Default.GetHashCode(include_TimeActivity);
            hash = hash * multiplier + EqualityComparer<Include_ExpenseActivity>.Default.GetHashCode(include_ExpenseActivity);
            hash = hash * multiplier + EqualityComparer<Include_ArInvoice>.Default.GetHashCode(include_ArInvoice);
            hash = hash * multiplier + EqualityComparer<Include_ArInvoiceRelatedContact>.Default.GetHashCode(include_ArInvoiceRelatedContact);
            hash = hash * multiplier + EqualityComparer<Include_DocumentFolder>.Default.GetHashCode(include_DocumentFolder);
            hash = hash * multiplier + EqualityComparer<Include_DocumentFile>.Default.GetHashCode(include_DocumentFile);
            hash = hash * multiplier + EqualityComparer<Include_DocumentFileVersion_Latest>.Default.GetHashCode(include_DocumentFileVersion_Latest);
            return hash;
        }

        /// <summary>
        /// True at once for the same instance; otherwise base.Equals must hold and then every
        /// setting must match under EqualityComparer&lt;T&gt;.Default. Since &amp;&amp; binds
        /// tighter than ||, this reads as same-reference OR (base equal AND all fields equal), and
        /// evaluation stops at the first mismatch. other is only dereferenced after
        /// base.Equals(other) succeeds, so a null other has to be turned away by that call.
        /// </summary>
        public virtual bool Equals(MigrationEngineOptions? other)
            => ReferenceEquals(this, other)
                || base.Equals(other)
                    && EqualityComparer<Include_PracticeArea>.Default.Equals(include_PracticeArea, other.include_PracticeArea)
                    && EqualityComparer<Include_User>.Default.Equals(include_User, other.include_User)
                    && EqualityComparer<Include_Contact>.Default.Equals(include_Contact, other.include_Contact)
                    && EqualityComparer<Include_ContactRelatedContact>.Default.Equals(include_ContactRelatedContact, other.include_ContactRelatedContact)
                    && EqualityComparer<Include_ContactNote>.Default.Equals(include_ContactNote, other.include_ContactNote)
                    && EqualityComparer<Include_ContactEmailAddress>.Default.Equals(include_ContactEmailAddress, other.include_ContactEmailAddress)
                    && EqualityComparer<Include_ContactPhoneNumber>.Default.Equals(include_ContactPhoneNumber, other.include_ContactPhoneNumber)
                    && EqualityComparer<Include_ContactPostalAddress>.Default.Equals(include_ContactPostalAddress, other.include_ContactPostalAddress)
                    && EqualityComparer<Include_ContactWebAddress>.Default.Equals(include_ContactWebAddress, other.include_ContactWebAddress)
                    && EqualityComparer<Include_ContactCustomFieldDefinition>.Default.Equals(include_ContactCustomFieldDefinition, other.include_ContactCustomFieldDefinition)
                    && EqualityComparer<Include_ContactCustomFieldValue>.Default.Equals(include_ContactCustomFieldValue, other.include_ContactCustomFieldValue)
                    && EqualityComparer<Include_Matter>.Default.Equals(include_Matter, other.include_Matter)
                    && EqualityComparer<Include_MatterParticipatingContact>.Default.Equals(include_MatterParticipatingContact, other.include_MatterParticipatingContact)
                    && EqualityComparer<Include_CalendarEntry>.Default.Equals(include_CalendarEntry, other.include_CalendarEntry)
                    && EqualityComparer<Include_CalendarEntryRelatedMatter>.Default.Equals(include_CalendarEntryRelatedMatter, other.include_CalendarEntryRelatedMatter)
                    && EqualityComparer<Include_CalendarEntryParticipatingUser>.Default.Equals(include_CalendarEntryParticipatingUser, other.include_CalendarEntryParticipatingUser)
                    && EqualityComparer<Include_CalendarEntryCustomFieldDefinition>.Default.Equals(include_CalendarEntryCustomFieldDefinition, other.include_CalendarEntryCustomFieldDefinition)
                    && EqualityComparer<Include_CalendarEntryCustomFieldValue>.Default.Equals(include_CalendarEntryCustomFieldValue, other.include_CalendarEntryCustomFieldValue)
                    && EqualityComparer<Include_TimeActivity>.Default.Equals(include_TimeActivity, other.include_TimeActivity)
                    && EqualityComparer<Include_ExpenseActivity>.Default.Equals(include_ExpenseActivity, other.include_ExpenseActivity)
                    && EqualityComparer<Include_ArInvoice>.Default.Equals(include_ArInvoice, other.include_ArInvoice)
                    && EqualityComparer<Include_ArInvoiceRelatedContact>.Default.Equals(include_ArInvoiceRelatedContact, other.include_ArInvoiceRelatedContact)
                    && EqualityComparer<Include_DocumentFolder>.Default.Equals(include_DocumentFolder, other.include_DocumentFolder)
                    && EqualityComparer<Include_DocumentFile>.Default.Equals(include_DocumentFile, other.include_DocumentFile)
                    && EqualityComparer<Include_DocumentFileVersion_Latest>.Default.Equals(include_DocumentFileVersion_Latest, other.include_DocumentFileVersion_Latest);

        /// <summary>
        /// Under C# record rules equality compares this type value, so a record derived from this
        /// one must override it to be told apart from a plain MigrationEngineOptions.
        /// </summary>
        protected override Type EqualityContract => typeof(MigrationEngineOptions);

        /// <summary>
        /// Used by with expressions and record cloning: base(original) copies the base part first,
        /// then each setting is taken from original, and only afterward do a with expression's
        /// initializers overwrite the chosen properties. A setting left out here falls back to its
        /// default in every copy. Being protected, it is also the constructor a derived record's
        /// copy constructor chains to.
        /// </summary>
        protected MigrationEngineOptions(MigrationEngineOptions original) : base(original)
        {
            include_PracticeArea = original.include_PracticeArea;
            include_User = original.include_User;
            include_Contact = original.include_Contact;
            include_ContactRelatedContact = original.include_ContactRelatedContact;
            include_ContactNote = original.include_ContactNote;
            include_ContactEmailAddress = original.include_ContactEmailAddress;
            include_ContactPhoneNumber = original.include_ContactPhoneNumber;
            include_ContactPostalAddress = original.include_ContactPostalAddress;
            include_ContactWebAddress = original.include_ContactWebAddress;
            include_ContactCustomFieldDefinition = original.include_ContactCustomFieldDefinition;
            include_ContactCustomFieldValue = original.include_ContactCustomFieldValue;
            include_Matter = original.include_Matter;
            include_MatterParticipatingContact = original.include_MatterParticipatingContact;
            include_CalendarEntry = original.include_CalendarEntry;
            include_CalendarEntryRelatedMatter = original.include_CalendarEntryRelatedMatter;
            include_CalendarEntryParticipatingUser = original.include_CalendarEntryParticipatingUser;
            include_CalendarEntryCustomFieldDefinition = original.include_CalendarEntryCustomFieldDefinition;
            include_CalendarEntryCustomFieldValue = original.include_CalendarEntryCustomFieldValue;
            include_TimeActivity = original.include_TimeActivity;
            include_ExpenseActivity = original.include_ExpenseActivity;
            include_ArInvoice = original.include_ArInvoice;
            include_ArInvoiceRelatedContact = original.include_ArInvoiceRelatedContact;
            include_DocumentFolder = original.include_DocumentFolder;
            include_DocumentFile = original.include_DocumentFile;
            include_DocumentFileVersion_Latest = original.include_DocumentFileVersion_Latest;
        }

        /// <summary>
        /// Declaring the copy constructor removes the implicit parameterless one, so this empty
        /// constructor is what keeps new MigrationEngineOptions { ... } with object initializers
        /// compiling.
        /// </summary>
        public MigrationEngineOptions()
        {
        }

    #endregion
    }
}
