/*
 * Holds the settings for one migration run as an immutable record. Each init-only property carries
 * one agent: authorization agents, the Data_Insert and Data_Update switches, and per-entity
 * Include, Merge and Create agents. InvokeAsync hands the whole record to a new MigrationEngine.
 * ToString, PrintMembers and the copy constructor are written by hand, and each walks the same
 * property list in the same order. A property added to the record must be added to all three, or
 * it will not be printed and will fall back to its default after a with-expression copy.
 */
using System.Text;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Engine;
using Framework;

namespace UniversalMigrator.Inject.IManageWork;

/// <summary>
/// Include_DocumentFileVersion is the only Include agent attached through this attribute instead of
/// an init property, so it is not printed by PrintMembers or copied by the copy constructor below.
/// </summary>
[DynamicallyIncludes<Include_DocumentFileVersion>]
public record MigrationEngineOptions : InjectorEngineOptionsBase
{
    /// <summary>
    /// Authentication agents.
    /// </summary>

    #pragma warning disable
    public Authorization_Shard<Shard> Authorization_Shard { get; init; }

    public Authorization_Scope<String> Authorization_Scope { get; init; }
    
    public Authorization_BotClicker Authorization_BotClicker { get; init; }

    public Authorization_Browser Authorization_Browser { get; init; }

    public Authorization_Browser_Application<ApiClientApplication> Authorization_Browser_Application { get; init; }

    public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }

    public Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens { get; init; }
    
    public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }

    /// <summary>
    /// User management agents.
    /// </summary>
    public Authorization_Users Authorization_Users { get; init; }

    /// <summary>
    /// Data_Insert and Data_Update sit apart from the per-entity agents and are not tied to any one
    /// entity in this record.
    /// </summary>
    public Data_Insert Data_Insert { get; init; }

    public Data_Update Data_Update { get; init; }

    /// <summary>
    /// From here the Include agents follow one entity order: practice areas, user categories,
    /// users, participating users, contacts, matters, matter custom fields, document categories,
    /// folders, files, file and version custom fields, version notes, then the three security sets.
    /// </summary>
    public Include_PracticeArea Include_PracticeArea { get; init; }

    public Include_UserCategory Include_UserCategory { get; init; }

    public Include_User Include_User { get; init; }
     
    /// <summary>
    /// Users, Contacts, Matters and DocumentCategories each have an Include, Merge and Create
    /// agent. The other entities in this record have only an Include agent.
    /// </summary>
    public Merge_Users Merge_Users { get; init; }

    public Create_Users Create_Users { get; init; }

    public Include_UserCategoryParticipatingUser Include_UserCategoryParticipatingUser { get; init; }

    public Include_Contact Include_Contact { get; init; }

    public Merge_Contacts Merge_Contacts { get; init; }

    public Create_Contacts Create_Contacts { get; init; }

    public Include_Matter Include_Matter { get; init; }

    public Merge_Matters Merge_Matters { get; init; }

    public Create_Matters Create_Matters { get; init; }

    public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }

    public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
    
    public Include_DocumentCategory Include_DocumentCategory { get; init; }

    public Merge_DocumentCategories Merge_DocumentCategories { get; init; }

    public Create_DocumentCategories Create_DocumentCategories { get; init; }

    public Include_DocumentFolder Include_DocumentFolder { get; init; }
    
    public Include_DocumentFile Include_DocumentFile { get; init; }

    public Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { get; init; }

    public Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { get; init; }

    public Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { get; init; }
    
    public Include_DocumentFileVersionCustomFieldPreset Include_DocumentFileVersionCustomFieldPreset { get; init; }    
    
    public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }

    /// <summary>
    /// The three security agents come last, after the matters, folders and files whose security
    /// they are named for.
    /// </summary>
    public Include_MatterSecurity Include_MatterSecurity { get; init; }

    public Include_DocumentFolderSecurity Include_DocumentFolderSecurity { get; init; }

    public Include_DocumentFileSecurity Include_DocumentFileSecurity { get; init; }

    #pragma warning restore

    /// <summary>
    /// Declaring the protected copy constructor below removes the implicit parameterless
    /// constructor, so this empty one is needed for callers to write new MigrationEngineOptions {
    /// ... }.
    /// </summary>
    public MigrationEngineOptions()
    {
    }

    /// <summary>
    /// Invokes the injector to find and migrate data.
    /// </summary>
    public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token)
    {
        // A new MigrationEngine is created on every call and receives this record, the logger and
        // the token. Its async sequence is returned directly, with no extra buffering or wrapping
        // here.
        return new MigrationEngine().InvokeAsync(this, Logger, Token);
    }

    /// <summary>
    /// Replaces the record's generated ToString with the same format, so the output looks like
    /// "MigrationEngineOptions { BaseMember = x, Authorization_Shard = y, ... }".
    /// </summary>
    public override string ToString()
    {
        StringBuilder s = new StringBuilder();
        s.Append(nameof(MigrationEngineOptions));
        s.Append(" { ");
        // PrintMembers here always returns true, so a space is always added before the closing
        // brace, even when every agent property is null.
        if (PrintMembers(s))
            s.Append(' ');
        s.Append('}');
        return s.ToString();
    }

    /// <summary>
    /// Prints the base record's members first, then every agent property as "Name = value" in
    /// declaration order, and always reports that something was written.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        // A comma goes after the base members only when the base printed any. Otherwise the first
        // entry follows the opening brace directly, as in "{ Authorization_Shard = ... }".
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(Authorization_Shard));
        builder.Append(" = ");
        // StringBuilder.Append(object) writes the value's ToString and writes nothing for null, so
        // an unset agent shows as "Authorization_Shard = " with an empty value.
        builder.Append(Authorization_Shard);

        // Every later entry starts with its own ", " separator, so the list has no trailing comma
        // before ToString adds " }".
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
        builder.Append(nameof(Authorization_ApiClients));
        builder.Append(" = ");
        builder.Append(Authorization_ApiClients);

        builder.Append(", ");
        builder.Append(nameof(Authorization_Users));
        builder.Append(" = ");
        builder.Append(Authorization_Users);

        builder.Append(", ");
        builder.Append(nameof(Data_Insert));
        builder.Append(" = ");
        builder.Append(Data_Insert);
        
        builder.Append(", ");
        builder.Append(nameof(Data_Update));
        builder.Append(" = ");
        builder.Append(Data_Update);

        builder.Append(", ");
        builder.Append(nameof(Include_PracticeArea));
        builder.Append(" = ");
        builder.Append(Include_PracticeArea);

        builder.Append(", ");
        builder.Append(nameof(Include_UserCategory));
        builder.Append(" = ");
        builder.Append(Include_UserCategory);

        builder.Append(", ");
        builder.Append(nameof(Include_User));
        builder.Append(" = ");
        builder.Append(Include_User);

        builder.Append(", ");
        builder.Append(nameof(Merge_Users));
        builder.Append(" = ");
        builder.Append(Merge_Users);
        
        builder.Append(", ");
        builder.Append(nameof(Create_Users));
        builder.Append(" = ");
        builder.Append(Create_Users);

        builder.Append(", ");
        builder.Append(nameof(Include_UserCategoryParticipatingUser));
        builder.Append(" = ");
        builder.Append(Include_UserCategoryParticipatingUser);

        builder.Append(", ");
        builder.Append(nameof(Include_Contact));
        builder.Append(" = ");
        builder.Append(Include_Contact);

        builder.Append(", ");
        builder.Append(nameof(Merge_Contacts));
        builder.Append(" = ");
        builder.Append(Merge_Contacts);

        builder.Append(", ");
        builder.Append(nameof(Create_Contacts));
        builder.Append(" = ");
        builder.Append(Create_Contacts);

        builder.Append(", ");
        builder.Append(nameof(Include_Matter));
        builder.Append(" = ");
        builder.Append(Include_Matter);

        builder.Append(", ");
        builder.Append(nameof(Merge_Matters));
        builder.Append(" = ");
        builder.Append(Merge_Matters);

        builder.Append(", ");
        builder.Append(nameof(Create_Matters));
        builder.Append(" = ");
        builder.Append(Create_Matters);

        builder.Append(", ");
        builder.Append(nameof(Include_MatterCustomFieldDefinition));
        builder.Append(" = ");
        builder.Append(Include_MatterCustomFieldDefinition);
        
        builder.Append(", ");
        builder.Append(nameof(Include_MatterCustomFieldPreset));
        builder.Append(" = ");
        builder.Append(Include_MatterCustomFieldPreset);

        builder.Append(", ");
        builder.Append(nameof(Include_DocumentCategory));
        builder.Append(" = ");
        builder.Append(Include_DocumentCategory);    

        builder.Append(", ");
        builder.Append(nameof(Merge_DocumentCategories));
        builder.Append(" = ");
        builder.Append(Merge_DocumentCategories);    
        
        builder.Append(", ");
        builder.Append(nameof(Create_DocumentCategories));
        builder.Append(" = ");
        builder.Append(Create_DocumentCategories);        

        builder.Append(", ");
        builder.Append(nameof(Include_DocumentFolder));
        builder.Append(" = ");
        builder.Append(Include_DocumentFolder);        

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
        builder.Append(nameof(Include_DocumentFileVersionCustomFieldDefinition));
        builder.Append(" = ");
        builder.Append(Include_DocumentFileVersionCustomFieldDefinition);
        
        builder.Append(", ");
        builder.Append(nameof(Include_DocumentFileVersionCustomFieldPreset));
        builder.Append(" = ");
        builder.Append(Include_DocumentFileVersionCustomFieldPreset);
        
        builder.Append(", ");
        builder.Append(nameof(Include_DocumentFileVersionNote));
        builder.Append(" = ");
        builder.Append(Include_DocumentFileVersionNote);

        builder.Append(", ");
        builder.Append(nameof(Include_MatterSecurity));
        builder.Append(" = ");
        builder.Append(Include_MatterSecurity);

        builder.Append(", ");
        builder.Append(nameof(Include_DocumentFolderSecurity));
        builder.Append(" = ");
        builder.Append(Include_DocumentFolderSecurity);

        builder.Append(", ");
        builder.Append(nameof(Include_DocumentFileSecurity));
        builder.Append(" = ");
        builder.Append(Include_DocumentFileSecurity);

        // Returning true makes ToString and any derived record's PrintMembers add their separator
        // after this list.
        return true;
    }


    /// <summary>
    /// Runs for every with-expression. The base copy constructor copies the inherited members
    /// first, then each agent property is assigned from the original in the same order as the
    /// declarations and PrintMembers. Any property left out here would start at its default in the
    /// copy unless the with-initializer set it.
    /// </summary>
    protected MigrationEngineOptions(MigrationEngineOptions original)
        : base(original)
    {
        // Assigning an init-only property is allowed here because this is a constructor. The copy
        // holds whatever value the original's property holds, before any with-initializers run.
        Authorization_Shard = original.Authorization_Shard;
        Authorization_Scope = original.Authorization_Scope;
        Authorization_BotClicker = original.Authorization_BotClicker;
        Authorization_Browser = original.Authorization_Browser;
        Authorization_Browser_Application = original.Authorization_Browser_Application;
        Authorization_UrlInvoker_CachePath = original.Authorization_UrlInvoker_CachePath;
        Authorization_SessionTokens = original.Authorization_SessionTokens;
        Authorization_ApiClients = original.Authorization_ApiClients;
        Authorization_Users = original.Authorization_Users;
        Data_Insert = original.Data_Insert;
        Data_Update = original.Data_Update;
        Include_PracticeArea = original.Include_PracticeArea;
        Include_UserCategory = original.Include_UserCategory;
        Include_User = original.Include_User;
        Merge_Users = original.Merge_Users;
        Create_Users = original.Create_Users;
        Include_UserCategoryParticipatingUser = original.Include_UserCategoryParticipatingUser;
        Include_Contact = original.Include_Contact;
        Merge_Contacts = original.Merge_Contacts;
        Create_Contacts = original.Create_Contacts;
        Include_Matter = original.Include_Matter;
        Merge_Matters = original.Merge_Matters;
        Create_Matters = original.Create_Matters;
        Include_MatterCustomFieldDefinition = original.Include_MatterCustomFieldDefinition;
        Include_MatterCustomFieldPreset = original.Include_MatterCustomFieldPreset;
        Include_DocumentCategory = original.Include_DocumentCategory;
        Merge_DocumentCategories = original.Merge_DocumentCategories;
        Create_DocumentCategories = original.Create_DocumentCategories;
        Include_DocumentFolder = original.Include_DocumentFolder;
        Include_DocumentFile = original.Include_DocumentFile;
        Include_DocumentFileCustomFieldDefinition = original.Include_DocumentFileCustomFieldDefinition;
        Include_DocumentFileCustomFieldPreset = original.Include_DocumentFileCustomFieldPreset;
        Include_DocumentFileVersionCustomFieldDefinition = original.Include_DocumentFileVersionCustomFieldDefinition;
        Include_DocumentFileVersionCustomFieldPreset = original.Include_DocumentFileVersionCustomFieldPreset;
        Include_DocumentFileVersionNote = original.Include_DocumentFileVersionNote;
        Include_MatterSecurity = original.Include_MatterSecurity;
        Include_DocumentFolderSecurity = original.Include_DocumentFolderSecurity;
        // This is the last agent property. A new property must be copied after this point, and
        // also printed at the end of PrintMembers, to keep the three lists in step.
        Include_DocumentFileSecurity = original.Include_DocumentFileSecurity;
    }
}
