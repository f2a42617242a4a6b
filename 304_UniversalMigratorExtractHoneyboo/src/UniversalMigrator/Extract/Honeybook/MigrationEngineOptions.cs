/*
 * Holds the settings for one extraction run (authorization inputs and per-entity include options)
 * and starts that run. InvokeAsync passes the record itself, with the logger and token, to a new
 * MigrationEngine and returns its stream of results. The record defines its own printing, hashing,
 * equality and copy constructor, and each of them walks the same property list in the same order.
 * A property that is added or removed must be changed in all four. Otherwise printing leaves it
 * out, equality and hashing ignore it, and with-expressions leave it at its default value in the
 * copy.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Honeybook.Agents;
using UniversalMigrator.Connectivity.Honeybook;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Honeybook;

/// <summary>
/// All properties are init-only, so an instance cannot change once it is built. Changed variants
/// come from with-expressions, which run the protected copy constructor below.
/// </summary>
public record MigrationEngineOptions
	:
	ExtractorEngineOptionsBase
{
	/// <summary>
	/// These are the authorization inputs: tokens, browser, shard, API clients and user sources.
	/// Each one is compared and hashed through the default equality comparer of its own type.
	/// </summary>
	public Authorization_AccessTokens Authorization_AccessTokens { get; init; }
	/// <summary>
	/// The property is named Authorization_Browser, but its type is Authorization_BotClicker.
	/// Printing, equality and copying all use the property name.
	/// </summary>
	public Authorization_BotClicker Authorization_Browser { get; init; }
	/// <summary>
	/// These two generic settings are closed over Shard and ApiClient, and their equality comes
	/// from the default comparers of those constructed types.
	/// </summary>
	public Authorization_Shard<Shard> Authorization_Shard { get; init; }
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
	public Authorization_Users Authorization_Users { get; init; }
	public Authorization_UserCsv Authorization_UserCsv { get; init; }
	public Authorization_UserCsv_CachePath Authorization_UserCsv_CachePath { get; init; }
	/// <summary>
	/// There is one include option per entity, from users to time activity. Each is compared,
	/// hashed, printed and copied as a single value.
	/// </summary>
	public Include_User Include_User { get; init; }
	public Include_Tag Include_Tag { get; init; }
	public Include_Contact Include_Contact { get; init; }
	public Include_ContactNote Include_ContactNote { get; init; }
	public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
	public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
	public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
	public Include_ContactSocialAddress Include_ContactSocialAddress { get; init; }
	public Include_PracticeArea Include_PracticeArea { get; init; }
	public Include_Matter Include_Matter { get; init; }
	public Include_MatterNote Include_MatterNote { get; init; }
	public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
	public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
	public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
	public Include_TagRelatedMatter Include_TagRelatedMatter { get; init; }
	public Include_CalendarEntry Include_CalendarEntry { get; init; }
	/// <summary>
	/// The date range sits with the calendar include options and is handled the same way as they
	/// are in every member list.
	/// </summary>
	public Include_CalendarEntry_DateRange Include_CalendarEntry_DateRange { get; init; }
	public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
	public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
	public Include_TaskEntry Include_TaskEntry { get; init; }
	public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
	public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
	public Include_TimeActivity Include_TimeActivity { get; init; }

	/// <summary>
	/// Leaves every property at its default value; the settings are supplied through object
	/// initializers.
	/// </summary>
	public MigrationEngineOptions()
	{
	}

	/// <summary>
	/// Builds a new MigrationEngine on every call, so no engine instance is shared between runs. It
	/// passes this record so that the engine reads all of its settings from it.
	/// </summary>
	public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
		=>
		new MigrationEngine().InvokeAsync(this, Logger, Token);

	/// <summary>
	/// Prints the type name from EqualityContract inside braces. With members present, the text
	/// looks like {MigrationEngineOptions { ..., Authorization_AccessTokens = ...,
	/// Include_TimeActivity = ... } }, with one extra outer brace around the inner pair.
	/// </summary>
	public override string ToString()
	{
		StringBuilder sb =
			new();
		// The builder returned by each call is discarded. The chained Appends write the outer
		// brace, the type name and the opening of the member list.
		_ =
			sb.Append('{')
			.Append(EqualityContract.Name)
			.Append(" {");
		// PrintMembers here always returns true, so a space is always written before the closing
		// braces.
		if (PrintMembers(sb))
		{
			_ = sb
				.Append(' ');
		}
		// Closes the inner member brace first and then the outer brace opened at the start.
		_ =
			sb.Append("} }");
		return
			sb.ToString();
	}
	/// <summary>
	/// Writes the base members first, then each property as "Name = value", joined by ", " with no
	/// separator after the last one. ToString then wraps the result in braces.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The ", " is added only when the base wrote something, so the first property here gets no
		// stray separator when the base prints nothing.
		builder.Append(base.PrintMembers(builder) ? ", " : string.Empty);
		{
			// Each value is appended straight to the builder, so it prints in whatever form the
			// matching StringBuilder.Append overload gives for its type.
			builder.Append("Authorization_AccessTokens = ");
			builder.Append(Authorization_AccessTokens);
			builder.Append(", ");
			builder.Append("Authorization_Browser = ");
			builder.Append(Authorization_Browser);
			builder.Append(", ");
			builder.Append("Authorization_Shard = ");
			builder.Append(Authorization_Shard);
			builder.Append(", ");
			builder.Append("Authorization_ApiClients = ");
			builder.Append(Authorization_ApiClients);
			builder.Append(", ");
			builder.Append("Authorization_Users = ");
			builder.Append(Authorization_Users);
			builder.Append(", ");
			builder.Append("Authorization_UserCsv = ");
			builder.Append(Authorization_UserCsv);
			builder.Append(", ");
			builder.Append("Authorization_UserCsv_CachePath = ");
			builder.Append(Authorization_UserCsv_CachePath);
			builder.Append(", ");
			// The include options follow the authorization ones, in the order they are declared.
			builder.Append("Include_User = ");
			builder.Append(Include_User);
			builder.Append(", ");
			builder.Append("Include_Tag = ");
			builder.Append(Include_Tag);
			builder.Append(", ");
			builder.Append("Include_Contact = ");
			builder.Append(Include_Contact);
			builder.Append(", ");
			builder.Append("Include_ContactNote = ");
			builder.Append(Include_ContactNote);
			builder.Append(", ");
			builder.Append("Include_ContactPhoneNumber = ");
			builder.Append(Include_ContactPhoneNumber);
			builder.Append(", ");
			builder.Append("Include_ContactEmailAddress = ");
			builder.Append(Include_ContactEmailAddress);
			builder.Append(", ");
			builder.Append("Include_ContactWebAddress = ");
			builder.Append(Include_ContactWebAddress);
			builder.Append(", ");
			builder.Append("Include_ContactSocialAddress = ");
			builder.Append(Include_ContactSocialAddress);
			builder.Append(", ");
			builder.Append("Include_PracticeArea = ");
			builder.Append(Include_PracticeArea);
			builder.Append(", ");
			builder.Append("Include_Matter = ");
			builder.Append(Include_Matter);
			builder.Append(", ");
			builder.Append("Include_MatterNote = ");
			builder.Append(Include_MatterNote);
			builder.Append(", ");
			builder.Append("Include_MatterCustomFieldDefinition = ");
			builder.Append(Include_MatterCustomFieldDefinition);
			builder.Append(", ");
			builder.Append("Include_MatterCustomFieldPreset = ");
			builder.Append(Include_MatterCustomFieldPreset);
			builder.Append(", ");
			builder.Append("Include_MatterCustomFieldValue = ");
			builder.Append(Include_MatterCustomFieldValue);
			builder.Append(", ");
			builder.Append("Include_TagRelatedMatter = ");
			builder.Append(Include_TagRelatedMatter);
			builder.Append(", ");
			builder.Append("Include_CalendarEntry = ");
			builder.Append(Include_CalendarEntry);
			builder.Append(", ");
			builder.Append("Include_CalendarEntry_DateRange = ");
			builder.Append(Include_CalendarEntry_DateRange);
			builder.Append(", ");
			builder.Append("Include_CalendarEntryRelatedMatter = ");
			builder.Append(Include_CalendarEntryRelatedMatter);
			builder.Append(", ");
			builder.Append("Include_CalendarEntryParticipatingUser = ");
			builder.Append(Include_CalendarEntryParticipatingUser);
			builder.Append(", ");
			builder.Append("Include_TaskEntry = ");
			builder.Append(Include_TaskEntry);
			builder.Append(", ");
			builder.Append("Include_TaskEntryRelatedMatter = ");
			builder.Append(Include_TaskEntryRelatedMatter);
			builder.Append(", ");
			builder.Append("Include_TaskEntryAssignedToUser = ");
			builder.Append(Include_TaskEntryAssignedToUser);
			builder.Append(", ");
			// This is the last property, so no ", " follows it.
			builder.Append("Include_TimeActivity = ");
			builder.Append(Include_TimeActivity);
		}
		// Always true, because the properties above are written whatever their values are.
		// ToString relies on this to add the trailing space.
		return
			true;
	}
	/// <summary>
	/// Starts from the base hash and folds in each property in turn as hash = hash * -1521134295 +
	/// propertyHash, where a null property adds 0 through EqualityComparer&lt;T&gt;.Default. For a
	/// base hash of 1 and a first property hash of 2, the first step gives -1521134295 + 2 =
	/// -1521134293. Products overflow and wrap in the default unchecked context. The fold covers
	/// the same properties as Equals, so records that compare equal also hash alike. Order matters,
	/// so swapping values between two properties can change the hash.
	/// </summary>
	public override int GetHashCode()
		=>
		(((((((((((((((((((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Authorization_AccessTokens>.Default.GetHashCode(Authorization_AccessTokens)) * -1521134295 + EqualityComparer<Authorization_BotClicker>.Default.GetHashCode(Authorization_Browser)) * -1521134295 + EqualityComparer<Authorization_Shard<Shard>>.Default.GetHashCode(Authorization_Shard)) * -1521134295 + EqualityComparer<Authorization_ApiClients<ApiClient>>.Default.GetHashCode(Authorization_ApiClients)) * -1521134295 + EqualityComparer<Authorization_Users>.Default.GetHashCode(Authorization_Users)) * -1521134295 + EqualityComparer<Authorization_UserCsv>.Default.GetHashCode(Authorization_UserCsv)) * -1521134295 + EqualityComparer<Authorization_UserCsv_CachePath>.Default.GetHashCode(Authorization_UserCsv_CachePath)) * -1521134295 + EqualityComparer<Include_User>.Default.GetHashCode(Include_User)) * -1521134295 + EqualityComparer<Include_Tag>.Default.GetHashCode(Include_Tag)) * -1521134295 + EqualityComparer<Include_Contact>.Default.GetHashCode(Include_Contact)) * -1521134295 + EqualityComparer<Include_ContactNote>.Default.GetHashCode(Include_ContactNote)) * -1521134295 + EqualityComparer<Include_ContactPhoneNumber>.Default.GetHashCode(Include_ContactPhoneNumber)) * -1521134295 + EqualityComparer<Include_ContactEmailAddress>.Default.GetHashCode(Include_ContactEmailAddress)) * -1521134295 + EqualityComparer<Include_ContactWebAddress>.Default.GetHashCode(Include_ContactWebAddress)) * -1521134295 + EqualityComparer<Include_ContactSocialAddress>.Default.GetHashCode(Include_ContactSocialAddress)) * -1521134295 + EqualityComparer<Include_PracticeArea>.Default.GetHashCode(Include_PracticeArea)) * -1521134295 + EqualityComparer<Include_Matter>.Default.GetHashCode(Include_Matter)) * -1521134295 + EqualityComparer<Include_MatterNote>.Default.GetHashCode(Include_MatterNote)) * -1521134295 + EqualityComparer<Include_MatterCustomFieldDefinition>.Default.GetHashCode(Include_MatterCustomFieldDefinition)) * -1521134295 + EqualityComparer<Include_MatterCustomFieldPreset>.Default.GetHashCode(Include_MatterCustomFieldPreset)) * -1521134295 + EqualityComparer<Include_MatterCustomFieldValue>.Default.GetHashCode(Include_MatterCustomFieldValue)) * -1521134295 + EqualityComparer<Include_TagRelatedMatter>.Default.GetHashCode(Include_TagRelatedMatter)) * -1521134295 + EqualityComparer<Include_CalendarEntry>.Default.GetHashCode(Include_CalendarEntry)) * -1521134295 + EqualityComparer<Include_CalendarEntry_DateRange>.Default.GetHashCode(Include_CalendarEntry_DateRange)) * -1521134295 + EqualityComparer<Include_CalendarEntryRelatedMatter>.Default.GetHashCode(Include_CalendarEntryRelatedMatter)) * -1521134295 + EqualityComparer<Include_CalendarEntryParticipatingUser>.Default.GetHashCode(Include_CalendarEntryParticipatingUser)) * -1521134295 + EqualityComparer<Include_TaskEntry>.Default.GetHashCode(Include_TaskEntry)) * -1521134295 + EqualityComparer<Include_TaskEntryRelatedMatter>.Default.GetHashCode(Include_TaskEntryRelatedMatter)) * -1521134295 + EqualityComparer<Include_TaskEntryAssignedToUser>.Default.GetHashCode(Include_TaskEntryAssignedToUser)) * -1521134295 + EqualityComparer<Include_TimeActivity>.Default.GetHashCode(Include_TimeActivity);

	/// <summary>
	/// Returns true at once on reference equality. Because &amp;&amp; binds tighter than ||,
	/// base.Equals must hold next, and then every property must match under its type's default
	/// comparer, stopping at the first mismatch. The property checks dereference other, so they
	/// depend on base.Equals returning false when other is null.
	/// </summary>
	public virtual bool Equals(MigrationEngineOptions? other)
		=>
		(object)this == other
		||
		base.Equals(other)
		&&
		EqualityComparer<Authorization_AccessTokens>.Default.Equals(Authorization_AccessTokens, other.Authorization_AccessTokens)
		&&
		EqualityComparer<Authorization_BotClicker>.Default.Equals(Authorization_Browser, other.Authorization_Browser)
		&&
		EqualityComparer<Authorization_Shard<Shard>>.Default.Equals(Authorization_Shard, other.Authorization_Shard)
		&&
		EqualityComparer<Authorization_ApiClients<ApiClient>>.Default.Equals(Authorization_ApiClients, other.Authorization_ApiClients)
		&&
		EqualityComparer<Authorization_Users>.Default.Equals(Authorization_Users, other.Authorization_Users)
		&&
		EqualityComparer<Authorization_UserCsv>.Default.Equals(Authorization_UserCsv, other.Authorization_UserCsv)
		&&
		EqualityComparer<Authorization_UserCsv_CachePath>.Default.Equals(Authorization_UserCsv_CachePath, other.Authorization_UserCsv_CachePath)
		&&
		EqualityComparer<Include_User>.Default.Equals(Include_User, other.Include_User)
		&&
		EqualityComparer<Include_Tag>.Default.Equals(Include_Tag, other.Include_Tag)
		&&
		EqualityComparer<Include_Contact>.Default.Equals(Include_Contact, other.Include_Contact)
		&&
		EqualityComparer<Include_ContactNote>.Default.Equals(Include_ContactNote, other.Include_ContactNote)
		&&
		EqualityComparer<Include_ContactPhoneNumber>.Default.Equals(Include_ContactPhoneNumber, other.Include_ContactPhoneNumber)
		&&
		EqualityComparer<Include_ContactEmailAddress>.Default.Equals(Include_ContactEmailAddress, other.Include_ContactEmailAddress)
		&&
		EqualityComparer<Include_ContactWebAddress>.Default.Equals(Include_ContactWebAddress, other.Include_ContactWebAddress)
		&&
		EqualityComparer<Include_ContactSocialAddress>.Default.Equals(Include_ContactSocialAddress, other.Include_ContactSocialAddress)
		&&
		EqualityComparer<Include_PracticeArea>.Default.Equals(Include_PracticeArea, other.Include_PracticeArea)
		&&
		EqualityComparer<Include_Matter>.Default.Equals(Include_Matter, other.Include_Matter)
		&&
		EqualityComparer<Include_MatterNote>.Default.Equals(Include_MatterNote, other.Include_MatterNote)
		&&
		EqualityComparer<Include_MatterCustomFieldDefinition>.Default.Equals(Include_MatterCustomFieldDefinition, other.Include_MatterCustomFieldDefinition)
		&&
		EqualityComparer<Include_MatterCustomFieldPreset>.Default.Equals(Include_MatterCustomFieldPreset, other.Include_MatterCustomFieldPreset)
		&&
		EqualityComparer<Include_MatterCustomFieldValue>.Default.Equals(Include_MatterCustomFieldValue, other.Include_MatterCustomFieldValue)
		&&
		EqualityComparer<Include_TagRelatedMatter>.Default.Equals(Include_TagRelatedMatter, other.Include_TagRelatedMatter)
		&&
		EqualityComparer<Include_CalendarEntry>.Default.Equals(Include_CalendarEntry, other.Include_CalendarEntry)
		&&
		EqualityComparer<Include_CalendarEntry_DateRange>.Default.Equals(Include_CalendarEntry_DateRange, other.Include_CalendarEntry_DateRange)
		&&
		EqualityComparer<Include_CalendarEntryRelatedMatter>.Default.Equals(Include_CalendarEntryRelatedMatter, other.Include_CalendarEntryRelatedMatter)
		&&
		EqualityComparer<Include_CalendarEntryParticipatingUser>.Default.Equals(Include_CalendarEntryParticipatingUser, other.Include_CalendarEntryParticipatingUser)
		&&
		EqualityComparer<Include_TaskEntry>.Default.Equals(Include_TaskEntry, other.Include_TaskEntry)
		&&
		EqualityComparer<Include_TaskEntryRelatedMatter>.Default.Equals(Include_TaskEntryRelatedMatter, other.Include_TaskEntryRelatedMatter)
		&&
		EqualityComparer<Include_TaskEntryAssignedToUser>.Default.Equals(Include_TaskEntryAssignedToUser, other.Include_TaskEntryAssignedToUser)
		&&
		EqualityComparer<Include_TimeActivity>.Default.Equals(Include_TimeActivity, other.Include_TimeActivity);

	/// <summary>
	/// Reports this record's type. ToString prints its Name, and a derived record that overrides it
	/// prints its own type name instead.
	/// </summary>
	protected override Type EqualityContract =>
		typeof(MigrationEngineOptions);
	/// <summary>
	/// Copy constructor used by with-expressions. The base copies its own members first, then each
	/// property here is assigned from original as it stands, with nothing it refers to being
	/// cloned. Any property missing from this list would come out at its default value in the copy.
	/// </summary>
	protected MigrationEngineOptions(MigrationEngineOptions original)
		: base(original!)
	{
		Authorization_AccessTokens =
			original.Authorization_AccessTokens;
		Authorization_Browser =
			original.Authorization_Browser;
		Authorization_Shard =
			original.Authorization_Shard;
		Authorization_ApiClients =
			original.Authorization_ApiClients;
		Authorization_Users =
			original.Authorization_Users;
		Authorization_UserCsv =
			original.Authorization_UserCsv;
		Authorization_UserCsv_CachePath =
			original.Authorization_UserCsv_CachePath;
		Include_User =
			original.Include_User;
		Include_Tag =
			original.Include_Tag;
		Include_Contact =
			original.Include_Contact;
		Include_ContactNote =
			original.Include_ContactNote;
		Include_ContactPhoneNumber =
			original.Include_ContactPhoneNumber;
		Include_ContactEmailAddress =
			original.Include_ContactEmailAddress;
		Include_ContactWebAddress =
			original.Include_ContactWebAddress;
		Include_ContactSocialAddress =
			original.Include_ContactSocialAddress;
		Include_PracticeArea =
			original.Include_PracticeArea;
		Include_Matter =
			original.Include_Matter;
		Include_MatterNote =
			original.Include_MatterNote;
		Include_MatterCustomFieldDefinition =
			original.Include_MatterCustomFieldDefinition;
		Include_MatterCustomFieldPreset =
			original.Include_MatterCustomFieldPreset;
		Include_MatterCustomFieldValue =
			original.Include_MatterCustomFieldValue;
		Include_TagRelatedMatter =
			original.Include_TagRelatedMatter;
		Include_CalendarEntry =
			original.Include_CalendarEntry;
		Include_CalendarEntry_DateRange =
			original.Include_CalendarEntry_DateRange;
		Include_CalendarEntryRelatedMatter =
			original.Include_CalendarEntryRelatedMatter;
		Include_CalendarEntryParticipatingUser =
			original.Include_CalendarEntryParticipatingUser;
		Include_TaskEntry =
			original.Include_TaskEntry;
		Include_TaskEntryRelatedMatter =
			original.Include_TaskEntryRelatedMatter;
		Include_TaskEntryAssignedToUser =
			original.Include_TaskEntryAssignedToUser;
		// This is the last copied property. The list follows the same order as PrintMembers,
		// Equals and GetHashCode.
		Include_TimeActivity =
			original.Include_TimeActivity;
	}
}
