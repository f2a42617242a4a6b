/*
 * A configuration record for an extraction run that holds one required Include_ setting for each
 * kind of entity: users, practice areas, offices, contacts, matters, calendar entries, tasks,
 * documents and insurance policies. InvokeAsync hands the whole record to a new MigrationEngine,
 * which reads these settings while it produces its stream of results. ToString, PrintMembers,
 * GetHashCode and Equals are written out by hand and give the record value semantics. Each method
 * visits the base record's members first and then every Include_ property in declaration order.
 * Adding, removing or renaming a property therefore means editing all four methods together, or
 * printing, hashing and equality drift apart.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Needles;

/// <summary>
/// Because this is a record deriving from TargetMigrationEngineOptionsBase, two instances with the
/// same base state and equal Include_ values compare equal. A with-expression gives a copy that
/// differs only in the properties it sets.
/// </summary>
public record MigrationEngineOptions:TargetMigrationEngineOptionsBase
{
	/// <summary>
	/// Every Include_ property is required and init-only, so an object initializer must set all of
	/// them or the code does not compile. After construction the values cannot change, which lets
	/// the engine read one instance for a whole run.
	/// </summary>
	public required Include_User                                                    Include_User                                              { get; init; }
	public required Include_PracticeArea                                            Include_PracticeArea                                      { get; init; }
	public required Include_Office                                                  Include_Office                                            { get; init; }
	/// <summary>
	/// These properties are the contact settings: the contact itself, its phone, email, web and
	/// postal data, and its custom field definitions, presets and values.
	/// </summary>
	public required Include_Contact                                                 Include_Contact                                           { get; init; }
	public required Include_ContactPhoneNumber                                      Include_ContactPhoneNumber                                { get; init; }
	public required Include_ContactEmailAddress                                     Include_ContactEmailAddress                               { get; init; }
	public required Include_ContactWebAddress                                      Include_ContactWebAddress                                 { get; init; }
	public required Include_ContactPostalAddress                                    Include_ContactPostalAddress                              { get; init; }
	public required Include_ContactCustomFieldDefinition                            Include_ContactCustomFieldDefinition                      { get; init; }
	public required Include_ContactCustomFieldPreset                                Include_ContactCustomFieldPreset                          { get; init; }
	public required Include_ContactCustomFieldValue                                 Include_ContactCustomFieldValue                           { get; init; }
	/// <summary>
	/// These properties are the matter settings: categories, notes, participating users and
	/// contacts, and matter custom field definitions, presets and values.
	/// </summary>
	public required Include_Matter                                                  Include_Matter                                            { get; init; }
	public required Include_MatterCategory                                          Include_MatterCategory                                    { get; init; }
	public required Include_MatterCategoryParticipatingMatter                       Include_MatterCategoryParticipatingMatter                 { get; init; }
	public required Include_MatterNote                                              Include_MatterNote                                        { get; init; }
	public required Include_MatterParticipatingUser                                 Include_MatterParticipatingUser                           { get; init; }
	public required Include_MatterParticipatingContact                              Include_MatterParticipatingContact                        { get; init; }
	public required Include_MatterParticipatingContactCustomFieldValue              Include_MatterParticipatingContactCustomFieldValue        { get; init; }
	public required Include_MatterCustomFieldDefinition                             Include_MatterCustomFieldDefinition                       { get; init; }
	public required Include_MatterCustomFieldPreset                                 Include_MatterCustomFieldPreset                           { get; init; }
	public required Include_MatterCustomFieldValue                                  Include_MatterCustomFieldValue                            { get; init; }
	/// <summary>
	/// These properties are the calendar entry settings, followed by the task entry settings, which
	/// start at Include_TaskEntry.
	/// </summary>
	public required Include_CalendarEntry                                           Include_CalendarEntry                                     { get; init; }
	public required Include_CalendarEntryRelatedContact                             Include_CalendarEntryRelatedContact                       { get; init; }
	public required Include_CalendarEntryRelatedMatter                              Include_CalendarEntryRelatedMatter                        { get; init; }
	public required Include_CalendarEntryParticipatingUser                          Include_CalendarEntryParticipatingUser                    { get; init; }
	public required Include_TaskEntry                                               Include_TaskEntry                                         { get; init; }
	public required Include_TaskEntryRelatedMatter                                  Include_TaskEntryRelatedMatter                            { get; init; }
	public required Include_TaskEntryAssignedToUser                                 Include_TaskEntryAssignedToUser                           { get; init; }
	/// <summary>
	/// These properties are the document settings: folders, categories, files, the latest file
	/// version, the content cache path, and file and folder notes.
	/// </summary>
	public required Include_DocumentFolder                                          Include_DocumentFolder                                    { get; init; }
	public required Include_DocumentCategory                                        Include_DocumentCategory                                  { get; init; }
	public required Include_DocumentFile                                            Include_DocumentFile                                      { get; init; }
	public required Include_DocumentFileVersion_Latest                              Include_DocumentFileVersion_Latest                        { get; init; }
	public required Include_DocumentContent_CachePath                               Include_DocumentContent_CachePath                         { get; init; }
	public required Include_DocumentFileNote                                       Include_DocumentFileNote                                  { get; init; }
	public required Include_DocumentFolderNote                                     Include_DocumentFolderNote                                { get; init; }
	/// <summary>
	/// These last three properties are the insurance policy settings. Because
	/// Include_InsurancePolicyParticipatingContact is declared last, it is the final item that
	/// PrintMembers, GetHashCode and Equals visit.
	/// </summary>
	public required Include_InsurancePolicy                                        Include_InsurancePolicy                                   { get; init; }
	public required Include_InsurancePolicyRelatedMatter                            Include_InsurancePolicyRelatedMatter                      { get; init; }
	public required Include_InsurancePolicyParticipatingContact                     Include_InsurancePolicyParticipatingContact               { get; init; }

	/// <summary>
	/// The parameterless constructor chains to the base and sets no Include_ value itself. It
	/// carries no attribute that waives required members, so callers still have to supply every one
	/// in an initializer.
	/// </summary>
	public MigrationEngineOptions() : base() { }

	/// <summary>
	/// Each call builds a fresh MigrationEngine and passes this record, the logger and the
	/// cancellation token straight through. What the caller gets back is the engine's own async
	/// sequence, so two calls use two separate engine instances that share this one options object.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token)
		=> new MigrationEngine().InvokeAsync(this, Logger, Token);

	/// <summary>
	/// Builds the text as the type name, then " { ", then the member list, then "}". For example,
	/// with no base members the result is "MigrationEngineOptions { Include_User = …, … ,
	/// Include_InsurancePolicyParticipatingContact = … }".
	/// </summary>
	public override string ToString()
	{
		StringBuilder builder = new StringBuilder();
		// The type name is a fixed literal rather than taken from GetType(). A derived record
		// keeps this text only if it does not replace ToString with its own.
		builder.Append(@"MigrationEngineOptions");
		builder.Append(" { ");
		// The space before the closing brace is added only when PrintMembers reports that it wrote
		// something. The override below always returns true, so the space is always present here.
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// Writes the members as comma-separated "Name = value" pairs. It calls the base first so that
	/// inherited options come before this record's own, and returns true to tell ToString that
	/// output was written.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is added only when the base printed at least one member. This keeps a
		// leading ", " out of the output when the base contributes nothing.
		if (base.PrintMembers(builder))
			builder.Append(", ");
		// Each pair is the property name as a literal followed by the value, which the
		// StringBuilder.Append overload for that type turns into text. The order follows the
		// property declarations.
		builder.Append(@"Include_User = ");
		builder.Append(Include_User);
		// The ", " after each value separates it from the next pair. Only the final pair is
		// written without one.
		builder.Append(", ");
		builder.Append(@"Include_PracticeArea = ");
		builder.Append(Include_PracticeArea);
		builder.Append(", ");
		builder.Append(@"Include_Office = ");
		builder.Append(Include_Office);
		builder.Append(", ");
		builder.Append(@"Include_Contact = ");
		builder.Append(Include_Contact);
		builder.Append(", ");
		builder.Append(@"Include_ContactPhoneNumber = ");
		builder.Append(Include_ContactPhoneNumber);
		builder.Append(", ");
		builder.Append(@"Include_ContactEmailAddress = ");
		builder.Append(Include_ContactEmailAddress);
		builder.Append(", ");
		builder.Append(@"Include_ContactWebAddress = ");
		builder.Append(Include_ContactWebAddress);
		builder.Append(", ");
		builder.Append(@"Include_ContactPostalAddress = ");
		builder.Append(Include_ContactPostalAddress);
		builder.Append(", ");
		builder.Append(@"Include_ContactCustomFieldDefinition = ");
		builder.Append(Include_ContactCustomFieldDefinition);
		builder.Append(", ");
		builder.Append(@"Include_ContactCustomFieldPreset = ");
		builder.Append(Include_ContactCustomFieldPreset);
		builder.Append(", ");
		builder.Append(@"Include_ContactCustomFieldValue = ");
		builder.Append(Include_ContactCustomFieldValue);
		builder.Append(", ");
		// The matter group starts here in the output, directly after
		// Include_ContactCustomFieldValue, in the same order as the declarations.
		builder.Append(@"Include_Matter = ");
		builder.Append(Include_Matter);
		builder.Append(", ");
		builder.Append(@"Include_MatterCategory = ");
		builder.Append(Include_MatterCategory);
		builder.Append(", ");
		builder.Append(@"Include_MatterCategoryParticipatingMatter = ");
		builder.Append(Include_MatterCategoryParticipatingMatter);
		builder.Append(", ");
		builder.Append(@"Include_MatterNote = ");
		builder.Append(Include_MatterNote);
		builder.Append(", ");
		builder.Append(@"Include_MatterParticipatingUser = ");
		builder.Append(Include_MatterParticipatingUser);
		builder.Append(", ");
		builder.Append(@"Include_MatterParticipatingContact = ");
		builder.Append(Include_MatterParticipatingContact);
		builder.Append(", ");
		builder.Append(@"Include_MatterParticipatingContactCustomFieldValue = ");
		builder.Append(Include_MatterParticipatingContactCustomFieldValue);
		builder.Append(", ");
		builder.Append(@"Include_MatterCustomFieldDefinition = ");
		builder.Append(Include_MatterCustomFieldDefinition);
		builder.Append(", ");
		builder.Append(@"Include_MatterCustomFieldPreset = ");
		builder.Append(Include_MatterCustomFieldPreset);
		builder.Append(", ");
		builder.Append(@"Include_MatterCustomFieldValue = ");
		builder.Append(Include_MatterCustomFieldValue);
		builder.Append(", ");
		// The calendar and then the task pairs follow the matter group.
		builder.Append(@"Include_CalendarEntry = ");
		builder.Append(Include_CalendarEntry);
		builder.Append(", ");
		builder.Append(@"Include_CalendarEntryRelatedContact = ");
		builder.Append(Include_CalendarEntryRelatedContact);
		builder.Append(", ");
		builder.Append(@"Include_CalendarEntryRelatedMatter = ");
		builder.Append(Include_CalendarEntryRelatedMatter);
		builder.Append(", ");
		builder.Append(@"Include_CalendarEntryParticipatingUser = ");
		builder.Append(Include_CalendarEntryParticipatingUser);
		builder.Append(", ");
		builder.Append(@"Include_TaskEntry = ");
		builder.Append(Include_TaskEntry);
		builder.Append(", ");
		builder.Append(@"Include_TaskEntryRelatedMatter = ");
		builder.Append(Include_TaskEntryRelatedMatter);
		builder.Append(", ");
		builder.Append(@"Include_TaskEntryAssignedToUser = ");
		builder.Append(Include_TaskEntryAssignedToUser);
		builder.Append(", ");
		// The document pairs come next. They include the two names with an inner underscore, which
		// are printed exactly as declared.
		builder.Append(@"Include_DocumentFolder = ");
		builder.Append(Include_DocumentFolder);
		builder.Append(", ");
		builder.Append(@"Include_DocumentCategory = ");
		builder.Append(Include_DocumentCategory);
		builder.Append(", ");
		builder.Append(@"Include_DocumentFile = ");
		builder.Append(Include_DocumentFile);
		builder.Append(", ");
		builder.Append(@"Include_DocumentFileVersion_Latest = ");
		builder.Append(Include_DocumentFileVersion_Latest);
		builder.Append(", ");
		builder.Append(@"Include_DocumentContent_CachePath = ");
		builder.Append(Include_DocumentContent_CachePath);
		builder.Append(", ");
		builder.Append(@"Include_DocumentFileNote = ");
		builder.Append(Include_DocumentFileNote);
		builder.Append(", ");
		builder.Append(@"Include_DocumentFolderNote = ");
		builder.Append(Include_DocumentFolderNote);
		builder.Append(", ");
		// The insurance policy pairs close the list.
		builder.Append(@"Include_InsurancePolicy = ");
		builder.Append(Include_InsurancePolicy);
		builder.Append(", ");
		builder.Append(@"Include_InsurancePolicyRelatedMatter = ");
		builder.Append(Include_InsurancePolicyRelatedMatter);
		builder.Append(", ");
		// No separator follows the last pair. ToString adds the single space before "}" itself, so
		// a new property placed after this one needs a ", " added in front of it.
		builder.Append(@"Include_InsurancePolicyParticipatingContact = ");
		builder.Append(Include_InsurancePolicyParticipatingContact);
		// Returning true unconditionally tells ToString that members were printed, even when every
		// value renders as empty text.
		return true;
	}

	/// <summary>
	/// Combines the base hash with each Include_ value in turn using hash = hash * -1521134295 +
	/// h(value). The result therefore depends on both the values and their order. It must cover
	/// exactly the properties that Equals compares, so that equal records always hash alike.
	/// </summary>
	public override int GetHashCode()
	{
		// Seeding from the base hash folds in the inherited state. Two records that differ only in
		// base members then usually get different hashes.
		int hashCode = base.GetHashCode();
		// For example, if the seed is 0 and the first value hashes to 5, the step gives 0 *
		// -1521134295 + 5 = 5. If the next value hashes to 3, the step gives 5 * -1521134295 + 3 =
		// -7605671472, which wraps in the default unchecked context to 984263120.
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_User>.Default.GetHashCode(Include_User);
		// EqualityComparer<T>.Default is used for each property, so a null value adds 0 instead of
		// throwing. A type that implements IEquatable<T> hashes through its own override.
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_PracticeArea>.Default.GetHashCode(Include_PracticeArea);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_Office>.Default.GetHashCode(Include_Office);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_Contact>.Default.GetHashCode(Include_Contact);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactPhoneNumber>.Default.GetHashCode(Include_ContactPhoneNumber);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactEmailAddress>.Default.GetHashCode(Include_ContactEmailAddress);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactWebAddress>.Default.GetHashCode(Include_ContactWebAddress);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactPostalAddress>.Default.GetHashCode(Include_ContactPostalAddress);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactCustomFieldDefinition>.Default.GetHashCode(Include_ContactCustomFieldDefinition);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactCustomFieldPreset>.Default.GetHashCode(Include_ContactCustomFieldPreset);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_ContactCustomFieldValue>.Default.GetHashCode(Include_ContactCustomFieldValue);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_Matter>.Default.GetHashCode(Include_Matter);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCategory>.Default.GetHashCode(Include_MatterCategory);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCategoryParticipatingMatter>.Default.GetHashCode(Include_MatterCategoryParticipatingMatter);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterNote>.Default.GetHashCode(Include_MatterNote);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterParticipatingUser>.Default.GetHashCode(Include_MatterParticipatingUser);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterParticipatingContact>.Default.GetHashCode(Include_MatterParticipatingContact);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterParticipatingContactCustomFieldValue>.Default.GetHashCode(Include_MatterParticipatingContactCustomFieldValue);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCustomFieldDefinition>.Default.GetHashCode(Include_MatterCustomFieldDefinition);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCustomFieldPreset>.Default.GetHashCode(Include_MatterCustomFieldPreset);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCustomFieldValue>.Default.GetHashCode(Include_MatterCustomFieldValue);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_CalendarEntry>.Default.GetHashCode(Include_CalendarEntry);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_CalendarEntryRelatedContact>.Default.GetHashCode(Include_CalendarEntryRelatedContact);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_CalendarEntryRelatedMatter>.Default.GetHashCode(Include_CalendarEntryRelatedMatter);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_CalendarEntryParticipatingUser>.Default.GetHashCode(Include_CalendarEntryParticipatingUser);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_TaskEntry>.Default.GetHashCode(Include_TaskEntry);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_TaskEntryRelatedMatter>.Default.GetHashCode(Include_TaskEntryRelatedMatter);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_TaskEntryAssignedToUser>.Default.GetHashCode(Include_TaskEntryAssignedToUser);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFolder>.Default.GetHashCode(Include_DocumentFolder);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentCategory>.Default.GetHashCode(Include_DocumentCategory);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFile>.Default.GetHashCode(Include_DocumentFile);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileVersion_Latest>.Default.GetHashCode(Include_DocumentFileVersion_Latest);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentContent_CachePath>.Default.GetHashCode(Include_DocumentContent_CachePath);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileNote>.Default.GetHashCode(Include_DocumentFileNote);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFolderNote>.Default.GetHashCode(Include_DocumentFolderNote);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_InsurancePolicy>.Default.GetHashCode(Include_InsurancePolicy);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_InsurancePolicyRelatedMatter>.Default.GetHashCode(Include_InsurancePolicyRelatedMatter);
		// This is the last property folded in. Moving a line changes the hash values but not their
		// agreement with Equals, as long as each property still appears once in both methods.
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_InsurancePolicyParticipatingContact>.Default.GetHashCode(Include_InsurancePolicyParticipatingContact);
		return hashCode;
	}

	/// <summary>
	/// Checks reference identity first, then the base members, then every Include_ property with
	/// its type's default comparer. Per record rules, Equals(object) and == on this type lead here,
	/// so this method decides value equality everywhere.
	/// </summary>
	public virtual bool Equals(MigrationEngineOptions? other)
	{
		// The && chain stops at the first difference, so mismatches found early cost less. The
		// null-forgiving other! depends on base.Equals returning false for a null argument before
		// any property of other is read; if the base accepted null, reading other.Include_User
		// would throw.
		return ((object)this == other) || (base.Equals(other) && EqualityComparer<Include_User>.Default.Equals(Include_User, other!.Include_User) && EqualityComparer<Include_PracticeArea>.Default.Equals(Include_PracticeArea, other.Include_PracticeArea) && EqualityComparer<Include_Office>.Default.Equals(Include_Office, other.Include_Office) && EqualityComparer<Include_Contact>.Default.Equals(Include_Contact, other.Include_Contact) && EqualityComparer<Include_ContactPhoneNumber>.Default.Equals(Include_ContactPhoneNumber, other.Include_ContactPhoneNumber) && EqualityComparer<Include_ContactEmailAddress>.Default.Equals(Include_ContactEmailAddress, other.Include_ContactEmailAddress) && EqualityComparer<Include_ContactWebAddress>.Default.Equals(Include_ContactWebAddress, other.Include_ContactWebAddress) && EqualityComparer<Include_ContactPostalAddress>.Default.Equals(Include_ContactPostalAddress, other.Include_ContactPostalAddress) && EqualityComparer<Include_ContactCustomFieldDefinition>.Default.Equals(Include_ContactCustomFieldDefinition, other.Include_ContactCustomFieldDefinition) && EqualityComparer<Include_ContactCustomFieldPreset>.Default.Equals(Include_ContactCustomFieldPreset, other.Include_ContactCustomFieldPreset) && EqualityComparer<Include_ContactCustomFieldValue>.Default.Equals(Include_ContactCustomFieldValue, other.Include_ContactCustomFieldValue) && EqualityComparer<Include_Matter>.Default.Equals(Include_Matter, other.Include_Matter) && EqualityComparer<Include_MatterCategory>.Default.Equals(Include_MatterCategory, other.Include_MatterCategory) && EqualityComparer<Include_MatterCategoryParticipatingMatter>.Default.Equals(Include_MatterCategoryParticipatingMatter, other.Include_MatterCategoryParticipatingMatter) && EqualityComparer<Include_MatterNote>.Default.Equals(Include_MatterNote, other.Include_MatterNote) && EqualityComparer<Include_MatterParticipatingUser>.Default.Equals(Include_MatterParticipatingUser, other.Include_MatterParticipatingUser) && EqualityComparer<Include_MatterParticipatingContact>.Default.Equals(Include_MatterParticipatingContact, other.Include_MatterParticipatingContact) && EqualityComparer<Include_MatterParticipatingContactCustomFieldValue>.Default.Equals(Include_MatterParticipatingContactCustomFieldValue, other.Include_MatterParticipatingContactCustomFieldValue) && EqualityComparer<Include_MatterCustomFieldDefinition>.Default.Equals(Include_MatterCustomFieldDefinition, other.Include_MatterCustomFieldDefinition) && EqualityComparer<Include_MatterCustomFieldPreset>.Default.Equals(Include_MatterCustomFieldPreset, other.Include_MatterCustomFieldPreset) && EqualityComparer<Include_MatterCustomFieldValue>.Default.Equals(Include_MatterCustomFieldValue, other.Include_MatterCustomFieldValue) && EqualityComparer<Include_CalendarEntry>.Default.Equals(Include_CalendarEntry, other.Include_CalendarEntry) && EqualityComparer<Include_CalendarEntryRelatedContact>.Default.Equals(Include_CalendarEntryRelatedContact, other.Include_CalendarEntryRelatedContact) && EqualityComparer<Include_CalendarEntryRelatedMatter>.Default.Equals(Include_CalendarEntryRelatedMatter, other.Include_CalendarEntryRelatedMatter) && EqualityComparer<Include_CalendarEntryParticipatingUser>.Default.Equals(Include_CalendarEntryParticipatingUser, other.Include_CalendarEntryParticipatingUser) && EqualityComparer<Include_TaskEntry>.Default.Equals(Include_TaskEntry, other.Include_TaskEntry) && EqualityComparer<Include_TaskEntryRelatedMatter>.Default.Equals(Include_TaskEntryRelatedMatter, other.Include_TaskEntryRelatedMatter) && EqualityComparer<Include_TaskEntryAssignedToUser>.Default.Equals(Include_TaskEntryAssignedToUser, other.Include_TaskEntryAssignedToUser) && EqualityComparer<Include_DocumentFolder>.Default.Equals(Include_DocumentFolder, other.Include_DocumentFolder) && EqualityComparer<Include_DocumentCategory>.Default.Equals(Include_DocumentCategory, other.Include_DocumentCategory) && EqualityComparer<Include_DocumentFile>.Default.Equals(Include_DocumentFile, other.Include_DocumentFile) && EqualityComparer<Include_DocumentFileVersion_Latest>.Default.Equals(Include_DocumentFileVersion_Latest, other.Include_DocumentFileVersion_Latest) && EqualityComparer<Include_DocumentContent_CachePath>.Default.Equals(Include_DocumentContent_CachePath, other.Include_DocumentContent_CachePath) && EqualityComparer<Include_DocumentFileNote>.Default.Equals(Include_DocumentFileNote, other.Include_DocumentFileNote) && EqualityComparer<Include_DocumentFolderNote>.Default.Equals(Include_DocumentFolderNote, other.Include_DocumentFolderNote) && EqualityComparer<Include_InsurancePolicy>.Default.Equals(Include_InsurancePolicy, other.Include_InsurancePolicy) && EqualityComparer<Include_InsurancePolicyRelatedMatter>.Default.Equals(Include_InsurancePolicyRelatedMatter, other.Include_InsurancePolicyRelatedMatter) && EqualityComparer<Include_InsurancePolicyParticipatingContact>.Default.Equals(Include_InsurancePolicyParticipatingContact, other.Include_InsurancePolicyParticipatingContact));
	}
}
