/*
 * Declares the init-only settings of the extraction options record. These are the authorization
 * settings (shard, bot clicker, URL invoker cache path, session tokens, service tokens, API
 * clients), the target time zone, and one Include_ property per kind of extracted data, from
 * practice areas through document content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Obvano.Agents;
using UniversalMigrator.Connectivity.Obvano;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.Obvano;

partial record MigrationEngineOptions
{
	/// <summary/>
	public Authorization_Shard<Shard> Authorization_Shard
	{
		get;
		// Init-only: the value can be set only in an object initializer or a with-expression, so a
		// built options record keeps its settings.
		init;
	}

	/// <summary/>
	public Authorization_BotClicker Authorization_BotClicker
	{
		get;
		init;
	}

	/// <summary/>
	public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath
	{
		get;
		init;
	}

	/// <summary/>
	public Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens
	{
		// This is generic over ApiClientToken, as Authorization_ApiClients is over ApiClient and
		// Authorization_Shard is over Shard.
		get;
		init;
	}

	/// <summary/>
	public Authorization_ServiceTokens Authorization_ServiceTokens
	{
		get;
		init;
	}

	/// <summary/>
	public Authorization_ApiClients<ApiClient> Authorization_ApiClients
	{
		get;
		init;
	}

	/// <summary/>
	public Target_TimeZone TargetTimeZone
	{
		// Agents take a Target_TimeZone_Resolved value, not this Target_TimeZone type.
		get;
		init;
	}

	/// <summary/>
	public Include_PracticeArea Include_PracticeArea
	{
		get;
		init;
	}

	/// <summary/>
	public Include_TextSnippet Include_TextSnippet
	{
		get;
		init;
	}

	/// <summary/>
	public Include_User Include_User
	{
		get;
		init;
	}

	/// <summary/>
	public Include_UserCategory Include_UserCategory
	{
		get;
		init;
	}

	/// <summary/>
	public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ContactCategory Include_ContactCategory
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact
	{
		get;
		init;
	}

	/// <summary/>
	public Include_Contact Include_Contact
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ContactNote Include_ContactNote
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ContactPostalAddress Include_ContactPostalAddress
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ContactEmailAddress Include_ContactEmailAddress
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ContactPhoneNumber Include_ContactPhoneNumber
	{
		get;
		init;
	}

	/// <summary/>
	public Include_Matter Include_Matter
	{
		get;
		init;
	}

	/// <summary/>
	public Include_TimeActivityTemplate Include_TimeActivityTemplate
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ExpenseActivityTemplate Include_ExpenseActivityTemplate
	{
		get;
		init;
	}

	/// <summary/>
	public Include_TimeActivity Include_TimeActivity
	{
		get;
		init;
	}

	/// <summary/>
	public Include_ExpenseActivity Include_ExpenseActivity
	{
		get;
		init;
	}

	/// <summary/>
	public Include_DocumentFile Include_DocumentFile
	{
		// Documents have three settings here: the file itself, its latest version, and a cache
		// path for the content.
		get;
		init;
	}

	/// <summary/>
	public Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
	{
		get;
		init;
	}

	/// <summary/>
	public Include_DocumentContent_CachePath Include_DocumentContent_CachePath
	{
		get;
		init;
	}
}
