/*
 * Renders the migration options as one line of text that lists every property after any base
 * members, in the form "{Name = value, Name = value }". ToString supplies the braces, and
 * PrintMembers writes the name/value pairs into the shared StringBuilder, returning true to report
 * that it wrote something.
 */
using System.Text;

namespace UniversalMigrator.Extract.IManageWork;

public partial record MigrationEngineOptions
{
	/// <summary>
	/// The result starts directly with '{' and carries no type name. A space is written before '}'
	/// only when PrintMembers reports that it wrote members.
	/// </summary>
	public override string ToString()
	{
		var x =
			new StringBuilder();
		x.Append('{');

		// PrintMembers here always returns true, so the text always ends with " }". Example: if
		// every value printed as A, the text would end "Filter_MatterIds_FromCsv = A }".
		if (PrintMembers(x))
			x.Append(' ');
		
		x.Append('}');

		return x.ToString();
	}

	/// <summary>
	/// Appends this record's members after whatever the base writes, in the same property order as
	/// Equals.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base's return value decides the separator. True means the base wrote members, so ",
		// " must precede Authorization_Shard; false means nothing comes before it.
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Authorization_Shard));
		builder.Append(" = ");
		// StringBuilder.Append writes nothing for a null value, so a null property shows as
		// "Authorization_Shard = " followed directly by the separator.
		builder.Append(Authorization_Shard);
		builder.Append(", ");

		builder.Append(nameof(Authorization_Scope));
		builder.Append(" = ");
		builder.Append(Authorization_Scope);
		builder.Append(", ");

		builder.Append(nameof(Authorization_BotClicker));
		builder.Append(" = ");
		builder.Append(Authorization_BotClicker);
		builder.Append(", ");

		builder.Append(nameof(Authorization_Browser));
		builder.Append(" = ");
		builder.Append(Authorization_Browser);
		builder.Append(", ");

		builder.Append(nameof(Authorization_Browser_Application));
		builder.Append(" = ");
		builder.Append(Authorization_Browser_Application);
		builder.Append(", ");

		builder.Append(nameof(Authorization_UrlInvoker_CachePath));
		builder.Append(" = ");
		builder.Append(Authorization_UrlInvoker_CachePath);
		builder.Append(", ");

		builder.Append(nameof(Authorization_SessionTokens));
		builder.Append(" = ");
		builder.Append(Authorization_SessionTokens);
		builder.Append(", ");

		builder.Append(nameof(Authorization_RefreshTokens));
		builder.Append(" = ");
		builder.Append(Authorization_RefreshTokens);
		builder.Append(", ");

		builder.Append(nameof(Authorization_ApiClients));
		builder.Append(" = ");
		builder.Append(Authorization_ApiClients);
		builder.Append(", ");

		builder.Append(nameof(Authorization_Users));
		builder.Append(" = ");
		builder.Append(Authorization_Users);
		builder.Append(", ");

		// The Include_ pairs follow the Authorization_ pairs, matching the order used for equality
		// and hashing.
		builder.Append(nameof(Include_Contact));
		builder.Append(" = ");
		builder.Append(Include_Contact);
		builder.Append(", ");

		builder.Append(nameof(Include_Matter));
		builder.Append(" = ");
		builder.Append(Include_Matter);
		builder.Append(", ");

		builder.Append(nameof(Include_MatterParticipatingUser));
		builder.Append(" = ");
		builder.Append(Include_MatterParticipatingUser);
		builder.Append(", ");

		builder.Append(nameof(Include_MatterCustomFieldValue));
		builder.Append(" = ");
		builder.Append(Include_MatterCustomFieldValue);
		builder.Append(", ");

		builder.Append(nameof(Include_MatterSecurity));
		builder.Append(" = ");
		builder.Append(Include_MatterSecurity);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentCategory));
		builder.Append(" = ");
		builder.Append(Include_DocumentCategory);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFolder));
		builder.Append(" = ");
		builder.Append(Include_DocumentFolder);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFolderSecurity));
		builder.Append(" = ");
		builder.Append(Include_DocumentFolderSecurity);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFile));
		builder.Append(" = ");
		builder.Append(Include_DocumentFile);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFileCustomFieldDefinition));
		builder.Append(" = ");
		builder.Append(Include_DocumentFileCustomFieldDefinition);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFileCustomFieldPreset));
		builder.Append(" = ");
		builder.Append(Include_DocumentFileCustomFieldPreset);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFileCustomFieldValue));
		builder.Append(" = ");
		builder.Append(Include_DocumentFileCustomFieldValue);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFileSecurity));
		builder.Append(" = ");
		builder.Append(Include_DocumentFileSecurity);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFileVersion));
		builder.Append(" = ");
		builder.Append(Include_DocumentFileVersion);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentFileVersionNote));
		builder.Append(" = ");
		builder.Append(Include_DocumentFileVersionNote);
		builder.Append(", ");

		builder.Append(nameof(Include_DocumentContent_CachePath));
		builder.Append(" = ");
		builder.Append(Include_DocumentContent_CachePath);
		builder.Append(", ");

		builder.Append(nameof(Include_User));
		builder.Append(" = ");
		builder.Append(Include_User);
		builder.Append(", ");

		builder.Append(nameof(Include_UserCategory));
		builder.Append(" = ");
		builder.Append(Include_UserCategory);
		builder.Append(", ");

		builder.Append(nameof(Include_UserCategoryParticipatingUser));
		builder.Append(" = ");
		builder.Append(Include_UserCategoryParticipatingUser);
		builder.Append(", ");

		builder.Append(nameof(Include_TestCode));
		builder.Append(" = ");
		builder.Append(Include_TestCode);
		// Every pair except the last is followed by ", ".
		builder.Append(", ");

		builder.Append(nameof(Filter_MatterIds_FromCsv));
		builder.Append(" = ");
		// No separator follows the final value, because ToString adds the space and closing brace.
		builder.Append(Filter_MatterIds_FromCsv);

		// Always true, since the properties above were always written.
		return true;
	}
}
