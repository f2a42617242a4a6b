/*
 * Supplies value equality, hashing and copying for the migration options record over one fixed
 * list of properties. Equals and GetHashCode consult the base options first, and the copy
 * constructor copies them first. Equals and GetHashCode agree because they walk the same
 * properties with EqualityComparer<T>.Default. The copy constructor is what with-expressions start
 * from, and EqualityContract fixes the runtime type that equality compares. A property added to
 * the record must be added to all of these and to PrintMembers, or copies would lose it and
 * options that look equal could compare or hash differently.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.IManageWork;

public partial record MigrationEngineOptions
{
	/// <summary>
	/// Combines the base hash with each property's hash by multiply-and-add, in the same order
	/// Equals lists them. The order changes the resulting number but not correctness, as long as
	/// the set of properties here matches Equals exactly.
	/// </summary>
	public override int GetHashCode()
	{
		// Starting from the base hash folds in the shared options, so two instances that differ
		// only in base members also tend to hash apart.
		var x =
			base.GetHashCode();

		// EqualityComparer<T>.Default returns 0 for a null property instead of throwing. Example:
		// with a base hash of 1 and a shard hash of 0, x becomes 1 * -1521134295 + 0 = -1521134295
		// after this step.
		x = x * -1521134295 + EqualityComparer<Authorization_Shard<Connectivity.IManageWork.Shard>>.Default.GetHashCode(Authorization_Shard);

		x = x * -1521134295 + EqualityComparer<Authorization_Scope<string>>.Default.GetHashCode(Authorization_Scope);

		x = x * -1521134295 + EqualityComparer<Authorization_BotClicker>.Default.GetHashCode(Authorization_BotClicker);

		x = x * -1521134295 + EqualityComparer<Authorization_Browser>.Default.GetHashCode(Authorization_Browser);

		x = x * -1521134295 + EqualityComparer<Authorization_Browser_Application<Connectivity.IManageWork.ApiClientApplication>>.Default.GetHashCode(Authorization_Browser_Application);

		x = x * -1521134295 + EqualityComparer<Authorization_UrlInvoker_CachePath>.Default.GetHashCode(Authorization_UrlInvoker_CachePath);

		x = x * -1521134295 + EqualityComparer<Authorization_SessionTokens<Connectivity.IManageWork.ApiClientToken>>.Default.GetHashCode(Authorization_SessionTokens);

		x = x * -1521134295 + EqualityComparer<Authorization_RefreshTokens>.Default.GetHashCode(Authorization_RefreshTokens);

		x = x * -1521134295 + EqualityComparer<Authorization_ApiClients<Connectivity.IManageWork.ApiClient>>.Default.GetHashCode(Authorization_ApiClients);

		x = x * -1521134295 + EqualityComparer<Authorization_Users>.Default.GetHashCode(Authorization_Users);

		// The Include_ properties are folded in the same way as the Authorization_ properties
		// above, one step per property.
		x = x * -1521134295 + EqualityComparer<Include_Contact>.Default.GetHashCode(Include_Contact);

		x = x * -1521134295 + EqualityComparer<Include_Matter>.Default.GetHashCode(Include_Matter);

		x = x * -1521134295 + EqualityComparer<Include_MatterParticipatingUser>.Default.GetHashCode(Include_MatterParticipatingUser);

		x = x * -1521134295 + EqualityComparer<Include_MatterCustomFieldValue>.Default.GetHashCode(Include_MatterCustomFieldValue);

		x = x * -1521134295 + EqualityComparer<Include_MatterSecurity>.Default.GetHashCode(Include_MatterSecurity);

		x = x * -1521134295 + EqualityComparer<Include_DocumentCategory>.Default.GetHashCode(Include_DocumentCategory);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFolder>.Default.GetHashCode(Include_DocumentFolder);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFolderSecurity>.Default.GetHashCode(Include_DocumentFolderSecurity);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFile>.Default.GetHashCode(Include_DocumentFile);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldDefinition>.Default.GetHashCode(Include_DocumentFileCustomFieldDefinition);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldPreset>.Default.GetHashCode(Include_DocumentFileCustomFieldPreset);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFileCustomFieldValue>.Default.GetHashCode(Include_DocumentFileCustomFieldValue);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFileSecurity>.Default.GetHashCode(Include_DocumentFileSecurity);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFileVersion>.Default.GetHashCode(Include_DocumentFileVersion);

		x = x * -1521134295 + EqualityComparer<Include_DocumentFileVersionNote>.Default.GetHashCode(Include_DocumentFileVersionNote);

		// Cache-path settings take part as well, so options that differ only in a cache location
		// hash and compare as different.
		x = x * -1521134295 + EqualityComparer<Include_DocumentContent_CachePath>.Default.GetHashCode(Include_DocumentContent_CachePath);

		x = x * -1521134295 + EqualityComparer<Include_User>.Default.GetHashCode(Include_User);

		x = x * -1521134295 + EqualityComparer<Include_UserCategory>.Default.GetHashCode(Include_UserCategory);

		x = x * -1521134295 + EqualityComparer<Include_UserCategoryParticipatingUser>.Default.GetHashCode(Include_UserCategoryParticipatingUser);

		x = x * -1521134295 + EqualityComparer<Include_TestCode>.Default.GetHashCode(Include_TestCode);

		// Filter_MatterIds_FromCsv is hashed with the comparer for its declared type,
		// Filter_Ids_FromCsv_CachePath<Storage.MatterPacket>, which is the same comparer Equals
		// uses for it.
		x = x * -1521134295 + EqualityComparer<Filter_Ids_FromCsv_CachePath<Storage.MatterPacket>>.Default.GetHashCode(Filter_MatterIds_FromCsv);

		// Equal options produce the same value only if every property type keeps its own Equals
		// and GetHashCode consistent with each other.
		return x;
	}

	/// <summary>
	/// Typed equality that the record's == operator and Equals(object) route to. It is virtual so
	/// that a derived record can extend the comparison with its own members.
	/// </summary>
	public virtual bool Equals(MigrationEngineOptions? other)
	{
		// && binds tighter than ||, so this reads as: the same reference, or else equal base
		// members and then every property equal. Properties of other are read only after
		// base.Equals returns true, so the base must already reject a null other or a different
		// EqualityContract. Comparison stops at the first unequal property.
		return
			ReferenceEquals(this, other) ||
			base.Equals(other) &&
			EqualityComparer<Authorization_Shard<Connectivity.IManageWork.Shard>>.Default.Equals(Authorization_Shard, other.Authorization_Shard) &&
			EqualityComparer<Authorization_Scope<string>>.Default.Equals(Authorization_Scope, other.Authorization_Scope) &&
			EqualityComparer<Authorization_BotClicker>.Default.Equals(Authorization_BotClicker, other.Authorization_BotClicker) &&
			EqualityComparer<Authorization_Browser>.Default.Equals(Authorization_Browser, other.Authorization_Browser) &&
			EqualityComparer<Authorization_Browser_Application<Connectivity.IManageWork.ApiClientApplication>>.Default.Equals(Authorization_Browser_Application, other.Authorization_Browser_Application) &&
			EqualityComparer<Authorization_UrlInvoker_CachePath>.Default.Equals(Authorization_UrlInvoker_CachePath, other.Authorization_UrlInvoker_CachePath) &&
			EqualityComparer<Authorization_SessionTokens<Connectivity.IManageWork.ApiClientToken>>.Default.Equals(Authorization_SessionTokens, other.Authorization_SessionTokens) &&
			EqualityComparer<Authorization_RefreshTokens>.Default.Equals(Authorization_RefreshTokens, other.Authorization_RefreshTokens) &&
			EqualityComparer<Authorization_ApiClients<Connectivity.IManageWork.ApiClient>>.Default.Equals(Authorization_ApiClients, other.Authorization_ApiClients) &&
			EqualityComparer<Authorization_Users>.Default.Equals(Authorization_Users, other.Authorization_Users) &&
			EqualityComparer<Include_Contact>.Default.Equals(Include_Contact, other.Include_Contact) &&
			EqualityComparer<Include_Matter>.Default.Equals(Include_Matter, other.Include_Matter) &&
			EqualityComparer<Include_MatterParticipatingUser>.Default.Equals(Include_MatterParticipatingUser, other.Include_MatterParticipatingUser) &&
			EqualityComparer<Include_MatterCustomFieldValue>.Default.Equals(Include_MatterCustomFieldValue, other.Include_MatterCustomFieldValue) &&
			EqualityComparer<Include_MatterSecurity>.Default.Equals(Include_MatterSecurity, other.Include_MatterSecurity) &&
			EqualityComparer<Include_DocumentCategory>.Default.Equals(Include_DocumentCategory, other.Include_DocumentCategory) &&
			EqualityComparer<Include_DocumentFolder>.Default.Equals(Include_DocumentFolder, other.Include_DocumentFolder) &&
			EqualityComparer<Include_DocumentFolderSecurity>.Default.Equals(Include_DocumentFolderSecurity, other.Include_DocumentFolderSecurity) &&
			EqualityComparer<Include_DocumentFile>.Default.Equals(Include_DocumentFile, other.Include_DocumentFile) &&
			EqualityComparer<Include_DocumentFileCustomFieldDefinition>.Default.Equals(Include_DocumentFileCustomFieldDefinition, other.Include_DocumentFileCustomFieldDefinition) &&
			EqualityComparer<Include_DocumentFileCustomFieldPreset>.Default.Equals(Include_DocumentFileCustomFieldPreset, other.Include_DocumentFileCustomFieldPreset) &&
			EqualityComparer<Include_DocumentFileCustomFieldValue>.Default.Equals(Include_DocumentFileCustomFieldValue, other.Include_DocumentFileCustomFieldValue) &&
			EqualityComparer<Include_DocumentFileSecurity>.Default.Equals(Include_DocumentFileSecurity, other.Include_DocumentFileSecurity) &&
			EqualityComparer<Include_DocumentFileVersion>.Default.Equals(Include_DocumentFileVersion, other.Include_DocumentFileVersion) &&
			EqualityComparer<Include_DocumentFileVersionNote>.Default.Equals(Include_DocumentFileVersionNote, other.Include_DocumentFileVersionNote) &&
			EqualityComparer<Include_DocumentContent_CachePath>.Default.Equals(Include_DocumentContent_CachePath, other.Include_DocumentContent_CachePath) &&
			EqualityComparer<Include_User>.Default.Equals(Include_User, other.Include_User) &&
			EqualityComparer<Include_UserCategory>.Default.Equals(Include_UserCategory, other.Include_UserCategory) &&
			EqualityComparer<Include_UserCategoryParticipatingUser>.Default.Equals(Include_UserCategoryParticipatingUser, other.Include_UserCategoryParticipatingUser) &&
			EqualityComparer<Include_TestCode>.Default.Equals(Include_TestCode, other.Include_TestCode) &&
			EqualityComparer<Filter_Ids_FromCsv_CachePath<Storage.MatterPacket>>.Default.Equals(Filter_MatterIds_FromCsv, other.Filter_MatterIds_FromCsv)
		;
	}

	/// <summary>
	/// Copy constructor used by with-expressions. base(original) copies the shared options, and
	/// then each property value is assigned as is. The copy therefore starts with the same values,
	/// and the with-initializers overwrite only the chosen ones afterwards.
	/// </summary>
	protected MigrationEngineOptions(MigrationEngineOptions original)
		: base(original)
	{
		// Init-only properties can be assigned here because this runs inside a constructor.
		Authorization_Shard = original.Authorization_Shard;

		Authorization_Scope = original.Authorization_Scope;

		Authorization_BotClicker = original.Authorization_BotClicker;

		Authorization_Browser = original.Authorization_Browser;

		Authorization_Browser_Application = original.Authorization_Browser_Application;

		Authorization_UrlInvoker_CachePath = original.Authorization_UrlInvoker_CachePath;

		Authorization_SessionTokens = original.Authorization_SessionTokens;

		Authorization_RefreshTokens = original.Authorization_RefreshTokens;

		Authorization_ApiClients = original.Authorization_ApiClients;

		Authorization_Users = original.Authorization_Users;

		Include_Contact = original.Include_Contact;

		Include_Matter = original.Include_Matter;

		Include_MatterParticipatingUser = original.Include_MatterParticipatingUser;

		Include_MatterCustomFieldValue = original.Include_MatterCustomFieldValue;

		Include_MatterSecurity = original.Include_MatterSecurity;

		Include_DocumentCategory = original.Include_DocumentCategory;

		Include_DocumentFolder = original.Include_DocumentFolder;

		Include_DocumentFolderSecurity = original.Include_DocumentFolderSecurity;

		Include_DocumentFile = original.Include_DocumentFile;

		Include_DocumentFileCustomFieldDefinition = original.Include_DocumentFileCustomFieldDefinition;

		Include_DocumentFileCustomFieldPreset = original.Include_DocumentFileCustomFieldPreset;

		Include_DocumentFileCustomFieldValue = original.Include_DocumentFileCustomFieldValue;

		Include_DocumentFileSecurity = original.Include_DocumentFileSecurity;

		Include_DocumentFileVersion = original.Include_DocumentFileVersion;

		Include_DocumentFileVersionNote = original.Include_DocumentFileVersionNote;

		Include_DocumentContent_CachePath = original.Include_DocumentContent_CachePath;

		Include_User = original.Include_User;

		Include_UserCategory = original.Include_UserCategory;

		Include_UserCategoryParticipatingUser = original.Include_UserCategoryParticipatingUser;

		Include_TestCode = original.Include_TestCode;

		// Last property; keep this list in step with Equals, GetHashCode and PrintMembers.
		Filter_MatterIds_FromCsv = original.Filter_MatterIds_FromCsv;
	}

	/// <summary>
	/// Returns this record's own type, so equality in the base can tell a MigrationEngineOptions
	/// apart from another record type that shares the same base members.
	/// </summary>
	protected override System.Type EqualityContract
	{
		get
		{
			return typeof(MigrationEngineOptions);
		}
	}
}
