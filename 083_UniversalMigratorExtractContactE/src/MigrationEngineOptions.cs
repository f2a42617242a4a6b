/*
 * Holds seventeen init-only inclusion options for the ContactEase extraction on top of the
 * inherited target options, and starts a migration run with them. InvokeAsync hands the whole
 * record to a new MigrationEngine, whose results come back as an async sequence of objects. The
 * text form, hash, equality and copy constructor are written out option by option, and each lists
 * every option in the same declaration order. Adding, removing or renaming an option means
 * changing all four of those members as well as the property list.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Extract.ContactEase.LegacyDatabase;

namespace UniversalMigrator.Extract.ContactEase
{
    /// <summary>
    /// Being a record, it supports with-expressions through the protected copy constructor at the
    /// end and value equality through the Equals and GetHashCode overrides.
    /// </summary>
    public record MigrationEngineOptions : TargetMigrationEngineOptionsBase
    {

        /// <summary>
        /// Record equality compares EqualityContract, so returning this exact type keeps a
        /// MigrationEngineOptions from equalling an instance of another record type that has the
        /// same inherited values.
        /// </summary>
        protected override Type EqualityContract => typeof(MigrationEngineOptions);

        /// <summary>
        /// default! only silences nullable warnings: an option not set in an object initializer
        /// keeps its type's default, which for a reference type is null; PrintMembers then prints
        /// it as an empty string, and hashing and Equals accept it through
        /// EqualityComparer&lt;T&gt;.Default.
        /// </summary>
        public Include_ContactCategory Include_ContactCategory { get; init; } = default!;

        public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { get; init; } = default!;

        public Include_Contact Include_Contact { get; init; } = default!;

        public Include_ContactNote Include_ContactNote { get; init; } = default!;

        public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; } = default!;

        public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; } = default!;

        public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; } = default!;

        public Include_ContactWebAddress Include_ContactWebAddress { get; init; } = default!;

        public Include_ContactRelatedContact Include_ContactRelatedContact { get; init; } = default!;

        public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; } = default!;

        public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; } = default!;

        /// <summary>
        /// Task entry and reminder options follow; PrintMembers, GetHashCode, Equals and the copy
        /// constructor handle them after the contact options, in this same order.
        /// </summary>
        public Include_TaskEntryCategory Include_TaskEntryCategory { get; init; } = default!;

        public Include_TaskEntryCategoryParticipatingTaskEntry Include_TaskEntryCategoryParticipatingTaskEntry { get; init; } = default!;

        public Include_TaskEntry Include_TaskEntry { get; init; } = default!;

        public Include_TaskEntryRelatedContact Include_TaskEntryRelatedContact { get; init; } = default!;

        public Include_Reminder Include_Reminder { get; init; } = default!;

        public Include_ReminderRelatedTaskEntry Include_ReminderRelatedTaskEntry { get; init; } = default!;

        /// <summary>
        /// The parameterless constructor leaves every option at its default, so callers set the
        /// init-only options in an object initializer, as in new MigrationEngineOptions {
        /// Include_Contact = ... }.
        /// </summary>
        public MigrationEngineOptions()
        {
        }

        /// <summary>
        /// Each call creates a fresh MigrationEngine and passes it this record, the logger and the
        /// token; the options themselves hold no engine state between calls.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
        {
            return new MigrationEngine().InvokeAsync(this, Logger, Token);
        }
        /// <summary>
        /// Produces text of the form "MigrationEngineOptions { &lt;inherited members&gt;,
        /// Include_ContactCategory = ..., Include_ReminderRelatedTaskEntry = ... }".
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(value: "MigrationEngineOptions");
            stringBuilder.Append(value: " { ");

            // PrintMembers writes everything between the braces and reports whether it wrote
            // anything; because it returns true here in every case, the space before the closing
            // brace is always added.
            var removeTrailingSpace = PrintMembers(builder: stringBuilder);
            if (removeTrailingSpace)
            {
                stringBuilder.Append(value: " ");
            }
            stringBuilder.Append(value: "}");
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Writes the inherited members first, then each option as "Name = value", with ", "
        /// between entries.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The separator is written only when the base reported that it wrote at least one
            // member, so the list never starts with a stray comma.
            if (base.PrintMembers(builder: builder))
            {
                builder.Append(value: ", ");
            }
            builder.Append(value: nameof(Include_ContactCategory));
            builder.Append(value: " = ");
            // Casting to object? and using ?. with ?? turns a null option into an empty string,
            // giving "Include_ContactCategory = , ..." instead of throwing.
            builder.Append(value: ((object?)Include_ContactCategory)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactCategoryParticipatingContact));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactCategoryParticipatingContact)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_Contact));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_Contact)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactNote));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactNote)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactEmailAddress));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactEmailAddress)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactPhoneNumber));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactPhoneNumber)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactPostalAddress));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactPostalAddress)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactWebAddress));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactWebAddress)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactRelatedContact));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactRelatedContact)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactCustomFieldDefinition));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactCustomFieldDefinition)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ContactCustomFieldValue));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ContactCustomFieldValue)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_TaskEntryCategory));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_TaskEntryCategory)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_TaskEntryCategoryParticipatingTaskEntry));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_TaskEntryCategoryParticipatingTaskEntry)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_TaskEntry));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_TaskEntry)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_TaskEntryRelatedContact));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_TaskEntryRelatedContact)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_Reminder));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_Reminder)?.ToString() ?? "");
            builder.Append(value: ", ");
            builder.Append(value: nameof(Include_ReminderRelatedTaskEntry));
            builder.Append(value: " = ");
            builder.Append(value: ((object?)Include_ReminderRelatedTaskEntry)?.ToString() ?? "");
            // No separator follows the last option, and returning true tells the caller that
            // members were written, which ToString uses to decide on the trailing space.
            return true;
        }

        /// <summary>
        /// Folds the base hash and the seventeen option hashes in the same order Equals compares
        /// them: each step multiplies the running value by -1521134295 and adds the next hash, so
        /// with base hash h and first option hashes a and b the value begins (h * -1521134295 + a)
        /// * -1521134295 + b.
        /// </summary>
        public override int GetHashCode()
        {
            // The products overflow int for most inputs; in C#'s default unchecked context they
            // wrap around, whereas a checked context would throw OverflowException here.
            return ((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Include_ContactCategory>.Default.GetHashCode(Include_ContactCategory)) * -1521134295 + EqualityComparer<Include_ContactCategoryParticipatingContact>.Default.GetHashCode(Include_ContactCategoryParticipatingContact)) * -1521134295 + EqualityComparer<Include_Contact>.Default.GetHashCode(Include_Contact)) * -1521134295 + EqualityComparer<Include_ContactNote>.Default.GetHashCode(Include_ContactNote)) * -1521134295 + EqualityComparer<Include_ContactEmailAddress>.Default.GetHashCode(Include_ContactEmailAddress)) * -1521134295 + EqualityComparer<Include_ContactPhoneNumber>.Default.GetHashCode(Include_ContactPhoneNumber)) * -1521134295 + EqualityComparer<Include_ContactPostalAddress>.Default.GetHashCode(Include_ContactPostalAddress)) * -1521134295 + EqualityComparer<Include_ContactWebAddress>.Default.GetHashCode(Include_ContactWebAddress)) * -1521134295 + EqualityComparer<Include_ContactRelatedContact>.Default.GetHashCode(Include_ContactRelatedContact)) * -1521134295 + EqualityComparer<Include_ContactCustomFieldDefinition>.Default.GetHashCode(Include_ContactCustomFieldDefinition)) * -1521134295 + EqualityComparer<Include_ContactCustomFieldValue>.Default.GetHashCode(Include_ContactCustomFieldValue)) * -1521134295 + EqualityComparer<Include_TaskEntryCategory>.Default.GetHashCode(Include_TaskEntryCategory)) * -1521134295 + EqualityComparer<Include_TaskEntryCategoryParticipatingTaskEntry>.Default.GetHashCode(Include_TaskEntryCategoryParticipatingTaskEntry)) * -1521134295 + EqualityComparer<Include_TaskEntry>.Default.GetHashCode(Include_TaskEntry)) * -1521134295 + EqualityComparer<Include_TaskEntryRelatedContact>.Default.GetHashCode(Include_TaskEntryRelatedContact)) * -1521134295 + EqualityComparer<Include_Reminder>.Default.GetHashCode(Include_Reminder)) * -1521134295 + EqualityComparer<Include_ReminderRelatedTaskEntry>.Default.GetHashCode(Include_ReminderRelatedTaskEntry);
        }

        /// <summary>
        /// Two records are equal when they are the same reference, or when the base part matches
        /// and every option matches under EqualityComparer&lt;T&gt;.Default.
        /// </summary>
        public virtual bool Equals(MigrationEngineOptions? other)
        {
            // The && chain stops at the first mismatch, and other! is dereferenced only after
            // base.Equals has returned true, so that call has to return false for a null other or
            // the dereference would throw.
            return (object?)this == other || base.Equals((TargetMigrationEngineOptionsBase?)other) && EqualityComparer<Include_ContactCategory>.Default.Equals(x: Include_ContactCategory, y: other!.Include_ContactCategory) && EqualityComparer<Include_ContactCategoryParticipatingContact>.Default.Equals(x: Include_ContactCategoryParticipatingContact, y: other.Include_ContactCategoryParticipatingContact) && EqualityComparer<Include_Contact>.Default.Equals(x: Include_Contact, y: other.Include_Contact) && EqualityComparer<Include_ContactNote>.Default.Equals(x: Include_ContactNote, y: other.Include_ContactNote) && EqualityComparer<Include_ContactEmailAddress>.Default.Equals(x: Include_ContactEmailAddress, y: other.Include_ContactEmailAddress) && EqualityComparer<Include_ContactPhoneNumber>.Default.Equals(x: Include_ContactPhoneNumber, y: other.Include_ContactPhoneNumber) && EqualityComparer<Include_ContactPostalAddress>.Default.Equals(x: Include_ContactPostalAddress, y: other.Include_ContactPostalAddress) && EqualityComparer<Include_ContactWebAddress>.Default.Equals(x: Include_ContactWebAddress, y: other.Include_ContactWebAddress) && EqualityComparer<Include_ContactRelatedContact>.Default.Equals(x: Include_ContactRelatedContact, y: other.Include_ContactRelatedContact) && EqualityComparer<Include_ContactCustomFieldDefinition>.Default.Equals(x: Include_ContactCustomFieldDefinition, y: other.Include_ContactCustomFieldDefinition) && EqualityComparer<Include_ContactCustomFieldValue>.Default.Equals(x: Include_ContactCustomFieldValue, y: other.Include_ContactCustomFieldValue) && EqualityComparer<Include_TaskEntryCategory>.Default.Equals(x: Include_TaskEntryCategory, y: other.Include_TaskEntryCategory) && EqualityComparer<Include_TaskEntryCategoryParticipatingTaskEntry>.Default.Equals(x: Include_TaskEntryCategoryParticipatingTaskEntry, y: other.Include_TaskEntryCategoryParticipatingTaskEntry) && EqualityComparer<Include_TaskEntry>.Default.Equals(x: Include_TaskEntry, y: other.Include_TaskEntry) && EqualityComparer<Include_TaskEntryRelatedContact>.Default.Equals(x: Include_TaskEntryRelatedContact, y: other.Include_TaskEntryRelatedContact) && EqualityComparer<Include_Reminder>.Default.Equals(x: Include_Reminder, y: other.Include_Reminder) && EqualityComparer<Include_ReminderRelatedTaskEntry>.Default.Equals(x: Include_ReminderRelatedTaskEntry, y: other.Include_ReminderRelatedTaskEntry);
        }
        /// <summary>
        /// Copy constructor used by with-expressions: original goes to the base constructor for the
        /// inherited part, then each option is assigned from original.
        /// </summary>
        protected MigrationEngineOptions(MigrationEngineOptions original)
            : base(original: original)
        {
            // Plain assignment shares each option value with original, so if an option is a
            // mutable reference type, a change made through one record shows through the other.
            Include_ContactCategory = original.Include_ContactCategory;
            Include_ContactCategoryParticipatingContact = original.Include_ContactCategoryParticipatingContact;
            Include_Contact = original.Include_Contact;
            Include_ContactNote = original.Include_ContactNote;
            Include_ContactEmailAddress = original.Include_ContactEmailAddress;
            Include_ContactPhoneNumber = original.Include_ContactPhoneNumber;
            Include_ContactPostalAddress = original.Include_ContactPostalAddress;
            Include_ContactWebAddress = original.Include_ContactWebAddress;
            Include_ContactRelatedContact = original.Include_ContactRelatedContact;
            Include_ContactCustomFieldDefinition = original.Include_ContactCustomFieldDefinition;
            Include_ContactCustomFieldValue = original.Include_ContactCustomFieldValue;
            Include_TaskEntryCategory = original.Include_TaskEntryCategory;
            Include_TaskEntryCategoryParticipatingTaskEntry = original.Include_TaskEntryCategoryParticipatingTaskEntry;
            Include_TaskEntry = original.Include_TaskEntry;
            Include_TaskEntryRelatedContact = original.Include_TaskEntryRelatedContact;
            Include_Reminder = original.Include_Reminder;
            Include_ReminderRelatedTaskEntry = original.Include_ReminderRelatedTaskEntry;
        }
    }
}
