/*
 * Holds the full set of options for one injection run and starts that run: InvokeAsync builds a
 * new MigrationEngine and passes this record to it, so the engine reads its settings from here.
 * The properties are init-only settings; apart from Authorization_Cabinet and the four bool flags,
 * each is nullable and stays null when not given. Value equality, hashing and the text form are
 * written out by hand over one fixed property list, so a property added to the record must also be
 * added to PrintMembers, GetHashCode and Equals or all three will ignore it.
 */
using System.Text;
using Framework;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Inject.NetDocuments;

/// <summary>
/// As a record it compares by value and can be copied with a with-expression, but because the
/// members a record normally generates are declared by hand below, the compiler no longer keeps
/// them in step with the property list.
/// </summary>
public record MigrationEngineOptions
	: InjectorEngineOptionsBase
{
	public Authorization_Browser? Authorization_Browser
	{
		get;
		init;
	}

	public Authorization_BotClicker? Authorization_BotClicker
	{
		get;
		init;
	}

	public Authorization_UrlInvoker_CachePath? Authorization_UrlInvoker_CachePath
	{
		get;
		init;
	}

	public Authorization_AccessTokens? Authorization_AccessTokens
	{
		get;
		init;
	}

	public Authorization_Users? Authorization_Users
	{
		get;
		init;
	}

	public Authorization_Shard<Shard>? Authorization_Shard
	{
		get;
		init;
	}

	public Authorization_ApiClients<ApiClient>? Authorization_ApiClients
	{
		get;
		init;
	}

	/// <summary>
	/// Non-nullable and initialised from UniversalMigrator_OCX_Jars.Authorization_Cabinet, so it
	/// has a value even when no initializer sets it; it is compared and hashed with the default
	/// string comparer, which is ordinal and case-sensitive, so cabinet values differing only in
	/// letter case make two options records unequal.
	/// </summary>
	public string Authorization_Cabinet
	{
		get => field;
		init;
	} = UniversalMigrator_OCX_Jars.Authorization_Cabinet;

	public Data_Insert? Data_Insert
	{
		get;
		init;
	}

	public Data_Update? Data_Update
	{
		get;
		init;
	}

	public Include_UserCategory? Include_UserCategory
	{
		get;
		init;
	}

	public Include_UserCategoryParticipatingUser? Include_UserCategoryParticipatingUser
	{
		get;
		init;
	}

	public Include_User? Include_User
	{
		get;
		init;
	}

	public Include_DocumentCategory? Include_DocumentCategory
	{
		get;
		init;
	}

	public Include_Contact? Include_Contact
	{
		get;
		init;
	}

	public Include_Matter? Include_Matter
	{
		get;
		init;
	}

	public Include_MatterCustomFieldDefinition? Include_MatterCustomFieldDefinition
	{
		get;
		init;
	}

	public Include_MatterCustomFieldPreset? Include_MatterCustomFieldPreset
	{
		get;
		init;
	}

	public Include_MatterCustomFieldValue? Include_MatterCustomFieldValue
	{
		get;
		init;
	}

	public Include_DocumentFolder? Include_DocumentFolder
	{
		get;
		init;
	}

	/// <summary>
	/// Null means no count was given; PrintMembers then prints nothing after the equals sign,
	/// because ToString on a null int? returns an empty string.
	/// </summary>
	public int? Include_DocumentFolder_Threads
	{
		get;
		init;
	}

	public Include_DocumentFile? Include_DocumentFile
	{
		get;
		init;
	}

	/// <summary>
	/// Same rule as Include_DocumentFolder_Threads: null prints as an empty value, and a count of 4
	/// against null makes two options records unequal.
	/// </summary>
	public int? Include_DocumentFile_Threads
	{
		get;
		init;
	}

	public Include_DocumentFileCustomFieldValue? Include_DocumentFileCustomFieldValue
	{
		get;
		init;
	}

	/// <summary>
	/// The four bool flags start false unless an initializer sets them, and unlike the nullable
	/// settings they always print a value, True or False.
	/// </summary>
	public bool Include_DocumentFileCustomFieldValue_UniversalId { get; init; }

	public bool Include_DocumentFileCustomFieldValue_LegacyDocId { get; init; }

	public bool Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes { get; init; } = false;

	public bool Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes { get; init; } = false;

	public Include_DocumentFileCustomFieldDefinition? Include_DocumentFileCustomFieldDefinition
	{
		get;
		init;
	}

	public Include_DocumentFileCustomFieldPreset? Include_DocumentFileCustomFieldPreset
	{
		get;
		init;
	}

	#region Implementations (InjectorEngineOptionsBase)

	/// <summary>
	/// When the base record's equality compares EqualityContract, returning exactly this type keeps
	/// an instance of a derived record from comparing equal to a plain MigrationEngineOptions
	/// holding the same values.
	/// </summary>
	protected override Type EqualityContract
		=> typeof(MigrationEngineOptions);

	public override IAsyncEnumerable<object> InvokeAsync(
		ILogger Logger,
		CancellationToken Token)
	{
		// Each call creates its own engine, so two runs started from the same options never share
		// an engine instance; the engine's sequence is returned unchanged.
		MigrationEngine engine = new();
		return engine.InvokeAsync(this, Logger, Token);
	}

	#endregion Implementations (InjectorEngineOptionsBase)

	#region Overrides of Object

	/// <inheritdoc />
	public override string ToString()
	{
		// Builds the same shape as a compiler-made record ToString, for example
		// "MigrationEngineOptions { <base members>, Authorization_Browser = , ... }", with null
		// settings shown as nothing after the equals sign.
		var s = new StringBuilder();
		s.Append("MigrationEngineOptions { ");
		// PrintMembers here always returns true, so the space before the closing brace is always
		// added.
		if (this.PrintMembers(builder: s))
		{
			s.Append(" ");
		}

		s.Append("}");
		return s.ToString();
	}

	/// <inheritdoc />
	protected override bool PrintMembers(
		StringBuilder builder)
	{
		// The base record writes its own members first; the comma is added only when it reports
		// having written something, so a base with nothing to print leaves no leading ", ".
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append($"{nameof(Authorization_Browser)} = ");
		// StringBuilder.Append(object) appends nothing for null, so an unset setting shows as
		// "Authorization_Browser = " followed directly by the next comma; a set value prints
		// through its own ToString.
		builder.Append(Authorization_Browser);

		builder.Append($", {nameof(Authorization_BotClicker)} = ");
		builder.Append(Authorization_BotClicker);

		builder.Append($", {nameof(Authorization_UrlInvoker_CachePath)} = ");
		builder.Append(Authorization_UrlInvoker_CachePath);

		builder.Append($", {nameof(Authorization_AccessTokens)} = ");
		builder.Append(Authorization_AccessTokens);

		builder.Append($", {nameof(Authorization_Users)} = ");
		builder.Append(Authorization_Users);

		builder.Append($", {nameof(Authorization_Shard)} = ");
		builder.Append(Authorization_Shard);

		builder.Append($", {nameof(Authorization_ApiClients)} = ");
		builder.Append(Authorization_ApiClients);

		builder.Append($", {nameof(Authorization_Cabinet)} = ");
		builder.Append(Authorization_Cabinet);

		builder.Append($", {nameof(Data_Insert)} = ");
		builder.Append(Data_Insert);

		builder.Append($", {nameof(Data_Update)} = ");
		builder.Append(Data_Update);

		builder.Append($", {nameof(Include_UserCategory)} = ");
		builder.Append(Include_UserCategory);

		builder.Append($", {nameof(Include_UserCategoryParticipatingUser)} = ");
		builder.Append(Include_UserCategoryParticipatingUser);

		builder.Append($", {nameof(Include_User)} = ");
		builder.Append(Include_User);

		builder.Append($", {nameof(Include_DocumentCategory)} = ");
		builder.Append(Include_DocumentCategory);

		builder.Append($", {nameof(Include_Contact)} = ");
		builder.Append(Include_Contact);

		builder.Append($", {nameof(Include_Matter)} = ");
		builder.Append(Include_Matter);

		builder.Append($", {nameof(Include_MatterCustomFieldDefinition)} = ");
		builder.Append(Include_MatterCustomFieldDefinition);

		builder.Append($", {nameof(Include_MatterCustomFieldPreset)} = ");
		builder.Append(Include_MatterCustomFieldPreset);

		builder.Append($", {nameof(Include_MatterCustomFieldValue)} = ");
		builder.Append(Include_MatterCustomFieldValue);

		builder.Append($", {nameof(Include_DocumentFolder)} = ");
		builder.Append(Include_DocumentFolder);

		builder.Append($", {nameof(Include_DocumentFolder_Threads)} = ");
		// Converted with ToString first, so no count yields "" and a count of 8 yields "8".
		builder.Append(Include_DocumentFolder_Threads.ToString());

		builder.Append($", {nameof(Include_DocumentFile)} = ");
		builder.Append(Include_DocumentFile);

		builder.Append($", {nameof(Include_DocumentFile_Threads)} = ");
		builder.Append(Include_DocumentFile_Threads.ToString());

		builder.Append($", {nameof(Include_DocumentFileCustomFieldValue)} = ");
		builder.Append(Include_DocumentFileCustomFieldValue);

		builder.Append($", {nameof(Include_DocumentFileCustomFieldValue_UniversalId)} = ");
		// bool.ToString gives "True" or "False", so these flags always show a value.
		builder.Append(Include_DocumentFileCustomFieldValue_UniversalId.ToString());

		builder.Append($", {nameof(Include_DocumentFileCustomFieldValue_LegacyDocId)} = ");
		builder.Append(Include_DocumentFileCustomFieldValue_LegacyDocId.ToString());

		builder.Append($", {nameof(Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes)} = ");
		builder.Append(Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes.ToString());

		builder.Append($", {nameof(Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes)} = ");
		builder.Append(Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes.ToString());

		builder.Append($", {nameof(Include_DocumentFileCustomFieldDefinition)} = ");
		builder.Append(Include_DocumentFileCustomFieldDefinition);

		builder.Append($", {nameof(Include_DocumentFileCustomFieldPreset)} = ");
		builder.Append(Include_DocumentFileCustomFieldPreset);

		// Returning true tells a derived record's PrintMembers or ToString that members were
		// written, so it adds its separator.
		return true;
	}

	/// <inheritdoc />
	public override int GetHashCode()
	{
		// Multiply-and-add chain over the same properties Equals compares, starting from the base
		// hash; order matters because each step multiplies everything before it by -1521134295.
		// EqualityComparer.Default gives 0 for a null setting, and the products wrap around in the
		// default unchecked context. Example: with hash h so far, a true bool gives h *
		// -1521134295 + 1 and a false one h * -1521134295 + 0.
		int hashCode = base.GetHashCode() * -1521134295 + EqualityComparer<Authorization_Browser?>.Default.GetHashCode(Authorization_Browser);
		hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_BotClicker?>.Default.GetHashCode(Authorization_BotClicker);
		hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_UrlInvoker_CachePath?>.Default.GetHashCode(Authorization_UrlInvoker_CachePath);
		hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_AccessTokens?>.Default.GetHashCode(Authorization_AccessTokens);
		hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_Users?>.Default.GetHashCode(Authorization_Users);
		hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_Shard<Shard>?>.Default.GetHashCode(Authorization_Shard);
		hashCode = hashCode * -1521134295 + EqualityComparer<Authorization_ApiClients<ApiClient>?>.Default.GetHashCode(Authorization_ApiClients);
		hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Authorization_Cabinet);
		hashCode = hashCode * -1521134295 + EqualityComparer<Data_Insert?>.Default.GetHashCode(Data_Insert);
		hashCode = hashCode * -1521134295 + EqualityComparer<Data_Update?>.Default.GetHashCode(Data_Update);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_UserCategory?>.Default.GetHashCode(Include_UserCategory);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_UserCategoryParticipatingUser?>.Default.GetHashCode(Include_UserCategoryParticipatingUser);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_User?>.Default.GetHashCode(Include_User);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentCategory?>.Default.GetHashCode(Include_DocumentCategory);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_Contact?>.Default.GetHashCode(Include_Contact);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_Matter?>.Default.GetHashCode(Include_Matter);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCustomFieldDefinition?>.Default.GetHashCode(Include_MatterCustomFieldDefinition);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCustomFieldPreset?>.Default.GetHashCode(Include_MatterCustomFieldPreset);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_MatterCustomFieldValue?>.Default.GetHashCode(Include_MatterCustomFieldValue);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFolder?>.Default.GetHashCode(Include_DocumentFolder);
		// A null int? hashes to 0, the same as a count of 0, so those two add the same amount
		// here; Equals still tells them apart.
		hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(Include_DocumentFolder_Threads);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFile?>.Default.GetHashCode(Include_DocumentFile);
		hashCode = hashCode * -1521134295 + EqualityComparer<int?>.Default.GetHashCode(Include_DocumentFile_Threads);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldValue?>.Default.GetHashCode(Include_DocumentFileCustomFieldValue);
		hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_DocumentFileCustomFieldValue_UniversalId);
		hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_DocumentFileCustomFieldValue_LegacyDocId);
		hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes);
		hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldDefinition?>.Default.GetHashCode(Include_DocumentFileCustomFieldDefinition);
		hashCode = hashCode * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldPreset?>.Default.GetHashCode(Include_DocumentFileCustomFieldPreset);
		// Equal options give equal hashes only while this chain and Equals name the same
		// properties.
		return hashCode;
	}

	/// <inheritdoc />
	public virtual bool Equals(
		MigrationEngineOptions? other)
	{
		// && binds tighter than ||, so the result is "same reference, or else base equal and every
		// property equal", stopping at the first mismatch. The property checks read other without
		// a null check, so a null other must be stopped by base.Equals returning false first.
		// Example: two records alike except Include_DocumentFile_Threads of 4 against null fail at
		// that step, and the checks after it are skipped.
		return ReferenceEquals(objA: this, objB: other) ||
			base.Equals(other) &&
			EqualityComparer<Authorization_Browser?>.Default.Equals(Authorization_Browser, other.Authorization_Browser) &&
			EqualityComparer<Authorization_BotClicker?>.Default.Equals(Authorization_BotClicker, other.Authorization_BotClicker) &&
			EqualityComparer<Authorization_UrlInvoker_CachePath?>.Default.Equals(Authorization_UrlInvoker_CachePath, other.Authorization_UrlInvoker_CachePath) &&
			EqualityComparer<Authorization_AccessTokens?>.Default.Equals(Authorization_AccessTokens, other.Authorization_AccessTokens) &&
			EqualityComparer<Authorization_Users?>.Default.Equals(Authorization_Users, other.Authorization_Users) &&
			EqualityComparer<Authorization_Shard<Shard>?>.Default.Equals(Authorization_Shard, other.Authorization_Shard) &&
			EqualityComparer<Authorization_ApiClients<ApiClient>?>.Default.Equals(Authorization_ApiClients, other.Authorization_ApiClients) &&
			EqualityComparer<string>.Default.Equals(Authorization_Cabinet, other.Authorization_Cabinet) &&
			EqualityComparer<Data_Insert?>.Default.Equals(Data_Insert, other.Data_Insert) &&
			EqualityComparer<Data_Update?>.Default.Equals(Data_Update, other.Data_Update) &&
			EqualityComparer<Include_UserCategory?>.Default.Equals(Include_UserCategory, other.Include_UserCategory) &&
			EqualityComparer<Include_UserCategoryParticipatingUser?>.Default.Equals(Include_UserCategoryParticipatingUser, other.Include_UserCategoryParticipatingUser) &&
			EqualityComparer<Include_User?>.Default.Equals(Include_User, other.Include_User) &&
			EqualityComparer<Include_DocumentCategory?>.Default.Equals(Include_DocumentCategory, other.Include_DocumentCategory) &&
			EqualityComparer<Include_Contact?>.Default.Equals(Include_Contact, other.Include_Contact) &&
			EqualityComparer<Include_Matter?>.Default.Equals(Include_Matter, other.Include_Matter) &&
			EqualityComparer<Include_MatterCustomFieldDefinition?>.Default.Equals(Include_MatterCustomFieldDefinition, other.Include_MatterCustomFieldDefinition) &&
			EqualityComparer<Include_MatterCustomFieldPreset?>.Default.Equals(Include_MatterCustomFieldPreset, other.Include_MatterCustomFieldPreset) &&
			EqualityComparer<Include_MatterCustomFieldValue?>.Default.Equals(Include_MatterCustomFieldValue, other.Include_MatterCustomFieldValue) &&
			EqualityComparer<Include_DocumentFolder?>.Default.Equals(Include_DocumentFolder, other.Include_DocumentFolder) &&
			EqualityComparer<int?>.Default.Equals(Include_DocumentFolder_Threads, other.Include_DocumentFolder_Threads) &&
			EqualityComparer<Include_DocumentFile?>.Default.Equals(Include_DocumentFile, other.Include_DocumentFile) &&
			EqualityComparer<int?>.Default.Equals(Include_DocumentFile_Threads, other.Include_DocumentFile_Threads) &&
			EqualityComparer<Include_DocumentFileCustomFieldValue?>.Default.Equals(Include_DocumentFileCustomFieldValue, other.Include_DocumentFileCustomFieldValue) &&
			EqualityComparer<bool>.Default.Equals(Include_DocumentFileCustomFieldValue_UniversalId, other.Include_DocumentFileCustomFieldValue_UniversalId) &&
			EqualityComparer<bool>.Default.Equals(Include_DocumentFileCustomFieldValue_LegacyDocId, other.Include_DocumentFileCustomFieldValue_LegacyDocId) &&
			EqualityComparer<bool>.Default.Equals(Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes, other.Include_DocumentFileCustomFieldValue_Comments_DocumentFileNotes) &&
			EqualityComparer<bool>.Default.Equals(Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes, other.Include_DocumentFileCustomFieldValue_Comments_DocumentFileVersionNotes) &&
			EqualityComparer<Include_DocumentFileCustomFieldDefinition?>.Default.Equals(Include_DocumentFileCustomFieldDefinition, other.Include_DocumentFileCustomFieldDefinition) &&
			EqualityComparer<Include_DocumentFileCustomFieldPreset?>.Default.Equals(Include_DocumentFileCustomFieldPreset, other.Include_DocumentFileCustomFieldPreset);
	}

	#endregion Overrides of Object
}
