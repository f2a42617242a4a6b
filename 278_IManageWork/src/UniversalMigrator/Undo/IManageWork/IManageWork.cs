/*
 * Configures and runs an undo pass that deletes document files and folders through an API client,
 * and holds the label text used when that configuration is printed. The options record is
 * immutable: its InvokeAsync passes the record itself to a new MigrationEngine and streams back
 * whatever the engine yields. The two agents each delete one item by id, scoped to the customer
 * and library held in their AgentContext. ToString and PrintMembers get their label text from
 * StringTable, whose static constructor unscrambles the whole byte table once before any GetText
 * call reads a slice of it.
 */
namespace UniversalMigrator.Undo.IManageWork
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Threading.Tasks;
	using UniversalMigrator;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Connectivity.IManageWork;
	using UniversalMigrator.Engine;
	using UniversalMigrator.Storage;
	using Framework;
	using System.Runtime.InteropServices;
	using System.Data;
	using System.Linq;
	using System.Text;
	using Localization;

	public record MigrationEngineOptions : InjectorEngineOptionsBase, IEquatable<MigrationEngineOptions>
	{
		/// <summary>
		/// Every backing field is readonly and is set only by an init accessor or the copy
		/// constructor, so an instance never changes once built. The copy constructor,
		/// PrintMembers, GetHashCode and Equals each list all thirteen fields, so a new field has
		/// to be added to all four or copies, output, hashing and equality will disagree.
		/// </summary>
		private readonly Authorization_Shard<Shard> shard;
		private readonly Authorization_Scope<System.String> scope;
		private readonly Authorization_BotClicker botClicker;
		private readonly Authorization_Browser browser;
		private readonly Authorization_Browser_Application<ApiClientApplication> browserApplication;
		private readonly Authorization_UrlInvoker_CachePath urlInvokerCachePath;
		private readonly Authorization_SessionTokens<ApiClientToken> sessionTokens;
		private readonly Authorization_RefreshTokens refreshTokens;
		private readonly Authorization_ApiClients<ApiClient> apiClients;
		private readonly Authorization_Users users;
		private readonly Data_Delete dataDelete;
		private readonly Include_DocumentFolder includeDocumentFolder;
		private readonly Include_DocumentFile includeDocumentFile;

		/// <summary>
		/// Returning this exact type makes base.Equals reject any instance whose runtime type
		/// differs, so a base-typed options record never compares equal to this one even when their
		/// shared members match.
		/// </summary>
		protected override Type EqualityContract => typeof(MigrationEngineOptions);

		public Authorization_Shard<Shard> Authorization_Shard
		{
			get => shard;
			init => shard = value;
		}

		public Authorization_Scope<System.String> Authorization_Scope
		{
			get => scope;
			init => scope = value;
		}

		public Authorization_BotClicker Authorization_BotClicker
		{
			get => botClicker;
			init => botClicker = value;
		}

		public Authorization_Browser Authorization_Browser
		{
			get => browser;
			init => browser = value;
		}

		public Authorization_Browser_Application<ApiClientApplication> Authorization_Browser_Application
		{
			get => browserApplication;
			init => browserApplication = value;
		}

		public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath
		{
			get => urlInvokerCachePath;
			init => urlInvokerCachePath = value;
		}

		public Authorization_SessionTokens<ApiClientToken> Authorization_SessionTokens
		{
			get => sessionTokens;
			init => sessionTokens = value;
		}

		public Authorization_RefreshTokens Authorization_RefreshTokens
		{
			get => refreshTokens;
			init => refreshTokens = value;
		}

		public Authorization_ApiClients<ApiClient> Authorization_ApiClients
		{
			get => apiClients;
			init => apiClients = value;
		}

		public Authorization_Users Authorization_Users
		{
			get => users;
			init => users = value;
		}

		public Data_Delete Data_Delete
		{
			get => dataDelete;
			init => dataDelete = value;
		}

		public Include_DocumentFolder Include_DocumentFolder
		{
			get => includeDocumentFolder;
			init => includeDocumentFolder = value;
		}

		public Include_DocumentFile Include_DocumentFile
		{
			get => includeDocumentFile;
			init => includeDocumentFile = value;
		}

		/// <summary>
		/// Lets callers build an instance with an object initializer that sets the init-only
		/// properties.
		/// </summary>
		public MigrationEngineOptions()
		{
		}

		/// <summary>
		/// A with-expression calls this constructor and then applies its own init assignments, so
		/// every field not named in the expression keeps the original's value.
		/// </summary>
		protected MigrationEngineOptions(MigrationEngineOptions original) : base(original)
		{
			shard = original.shard;
			scope = original.scope;
			botClicker = original.botClicker;
			browser = original.browser;
			browserApplication = original.browserApplication;
			urlInvokerCachePath = original.urlInvokerCachePath;
			sessionTokens = original.sessionTokens;
			refreshTokens = original.refreshTokens;
			apiClients = original.apiClients;
			users = original.users;
			dataDelete = original.dataDelete;
			includeDocumentFolder = original.includeDocumentFolder;
			includeDocumentFile = original.includeDocumentFile;
		}

		/// <summary>
		/// Each call builds a fresh MigrationEngine and passes this record to it, so no engine
		/// state is shared between invocations in this code.
		/// </summary>
		public override IAsyncEnumerable<Object> InvokeAsync(Framework.ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);

		/// <summary>
		/// Puts together the record's label text from two table strings, then the members, then the
		/// closing brace.
		/// </summary>
		public override System.String ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(StringTable.GetText12());
			builder.Append(StringTable.GetText3());
			// A space goes before the closing brace only when PrintMembers reports that it wrote
			// something; here it always returns true.
			if (PrintMembers(builder)) builder.Append(' ');
			builder.Append('}');
			return builder.ToString();
		}

		/// <summary>
		/// Writes the base record's members first and then this record's thirteen properties, each
		/// one preceded by its own label string from the table.
		/// </summary>
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// The separator is appended only when the base wrote at least one member, so the
			// output never starts with a stray separator.
			if (base.PrintMembers(builder)) builder.Append(StringTable.GetText4());
			builder.Append(StringTable.GetText13()); builder.Append(Authorization_Shard);
			builder.Append(StringTable.GetText14()); builder.Append(Authorization_Scope);
			builder.Append(StringTable.GetText15()); builder.Append(Authorization_BotClicker);
			builder.Append(StringTable.GetText16()); builder.Append(Authorization_Browser);
			builder.Append(StringTable.GetText17()); builder.Append(Authorization_Browser_Application);
			builder.Append(StringTable.GetText18()); builder.Append(Authorization_UrlInvoker_CachePath);
			builder.Append(StringTable.GetText19()); builder.Append(Authorization_SessionTokens);
			builder.Append(StringTable.GetText20()); builder.Append(Authorization_RefreshTokens);
			builder.Append(StringTable.GetText21()); builder.Append(Authorization_ApiClients);
			builder.Append(StringTable.GetText22()); builder.Append(Authorization_Users);
			builder.Append(StringTable.GetText23()); builder.Append(Data_Delete);
			builder.Append(StringTable.GetText24()); builder.Append(Include_DocumentFolder);
			builder.Append(StringTable.GetText25()); builder.Append(Include_DocumentFile);
			// Returns true because this method always writes members, which tells ToString to add
			// the trailing space.
			return true;
		}

		/// <summary>
		/// Folds the base hash and each field's hash together by repeated multiply-and-add with the
		/// constant -1521134295. In the default unchecked context an overflow wraps around instead
		/// of throwing. Because the same fields are hashed as are compared in Equals, equal records
		/// always produce equal hashes.
		/// </summary>
		public override Int32 GetHashCode() => ((((((((((((base.GetHashCode() * -1521134295 + EqualityComparer<Authorization_Shard<Shard>>.Default.GetHashCode(shard)) * -1521134295 + EqualityComparer<Authorization_Scope<System.String>>.Default.GetHashCode(scope)) * -1521134295 + EqualityComparer<Authorization_BotClicker>.Default.GetHashCode(botClicker)) * -1521134295 + EqualityComparer<Authorization_Browser>.Default.GetHashCode(browser)) * -1521134295 + EqualityComparer<Authorization_Browser_Application<ApiClientApplication>>.Default.GetHashCode(browserApplication)) * -1521134295 + EqualityComparer<Authorization_UrlInvoker_CachePath>.Default.GetHashCode(urlInvokerCachePath)) * -1521134295 + EqualityComparer<Authorization_SessionTokens<ApiClientToken>>.Default.GetHashCode(sessionTokens)) * -1521134295 + EqualityComparer<Authorization_RefreshTokens>.Default.GetHashCode(refreshTokens)) * -1521134295 + EqualityComparer<Authorization_ApiClients<ApiClient>>.Default.GetHashCode(apiClients)) * -1521134295 + EqualityComparer<Authorization_Users>.Default.GetHashCode(users)) * -1521134295 + EqualityComparer<Data_Delete>.Default.GetHashCode(dataDelete)) * -1521134295 + EqualityComparer<Include_DocumentFolder>.Default.GetHashCode(includeDocumentFolder)) * -1521134295 + EqualityComparer<Include_DocumentFile>.Default.GetHashCode(includeDocumentFile);

		/// <summary>
		/// A reference match short-circuits to true. Otherwise base.Equals must pass first, which
		/// also compares EqualityContract, and only then is each field compared in turn. This
		/// relies on base.Equals returning false for a null argument, so that other's fields are
		/// never read when other is null.
		/// </summary>
		public virtual Boolean Equals(MigrationEngineOptions? other) => ((Object)this == (Object?)other)
			|| base.Equals(other)
			&& EqualityComparer<Authorization_Shard<Shard>>.Default.Equals(shard, other.shard)
			&& EqualityComparer<Authorization_Scope<System.String>>.Default.Equals(scope, other.scope)
			&& EqualityComparer<Authorization_BotClicker>.Default.Equals(botClicker, other.botClicker)
			&& EqualityComparer<Authorization_Browser>.Default.Equals(browser, other.browser)
			&& EqualityComparer<Authorization_Browser_Application<ApiClientApplication>>.Default.Equals(browserApplication, other.browserApplication)
			&& EqualityComparer<Authorization_UrlInvoker_CachePath>.Default.Equals(urlInvokerCachePath, other.urlInvokerCachePath)
			&& EqualityComparer<Authorization_SessionTokens<ApiClientToken>>.Default.Equals(sessionTokens, other.sessionTokens)
			&& EqualityComparer<Authorization_RefreshTokens>.Default.Equals(refreshTokens, other.refreshTokens)
			&& EqualityComparer<Authorization_ApiClients<ApiClient>>.Default.Equals(apiClients, other.apiClients)
			&& EqualityComparer<Authorization_Users>.Default.Equals(users, other.users)
			&& EqualityComparer<Data_Delete>.Default.Equals(dataDelete, other.dataDelete)
			&& EqualityComparer<Include_DocumentFolder>.Default.Equals(includeDocumentFolder, other.includeDocumentFolder)
			&& EqualityComparer<Include_DocumentFile>.Default.Equals(includeDocumentFile, other.includeDocumentFile);
	}
}
namespace UniversalMigrator.Undo.IManageWork.Agents
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Threading;
	using System.Threading.Tasks;
	using UniversalMigrator;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Connectivity.IManageWork;
	using UniversalMigrator.Storage;
	using Framework;
	using System.Data;
	using System.Linq;

	/// <summary>
	/// Deletes document files. The third type argument is the same type as the Include_DocumentFile
	/// option on MigrationEngineOptions.
	/// </summary>
	internal class DocumentFileAgent : Agent<DocumentFilePacket, System.String, Include_DocumentFile>
	{
		/// <summary>
		/// Input is not used. The id alone selects the file, and the context supplies the API
		/// client, the customer id and the library id that scope the delete.
		/// </summary>
		protected override async Task DeleteItemAsync(Frame<DocumentFilePacket> Input, AgentContext Context, System.String Id)
		{
			// The delete runs inside the context's library for the current user's customer, so the
			// same id in another library is left untouched.
			await AwaitExtensions.DefaultAwait(Context.ApiClient.DocumentFile.DeleteAsync(Context.User.Customer_Id, Context.Library.Id, Id), ConfigureAwaitOptions.None);
		}
	}

	/// <summary>
	/// Does the same job as DocumentFileAgent for document folders. Its type argument matches the
	/// Include_DocumentFolder option.
	/// </summary>
	internal class DocumentFolderAgent : Agent<DocumentFolderPacket, System.String, Include_DocumentFolder>
	{
		/// <summary>
		/// As with files, Input is ignored and the delete is scoped by the context's customer id
		/// and library id.
		/// </summary>
		protected override async Task DeleteItemAsync(Frame<DocumentFolderPacket> Input, AgentContext Context, System.String Id)
		{
			await AwaitExtensions.DefaultAwait(Context.ApiClient.DocumentFolder.DeleteAsync(Context.User.Customer_Id, Context.Library.Id, Id), ConfigureAwaitOptions.None);
		}
	}
}
namespace Localization
{
	using System;
	using System.Runtime.InteropServices;
	using System.Text;

	/// <summary>
	/// Serves fixed strings from one shared byte table. Each GetText method decodes its own slice
	/// on first use and returns the cached string after that.
	/// </summary>
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	internal class StringTable
	{
		/// <summary>
		/// Holds the scrambled bytes until the static constructor rewrites them in place. After
		/// that it holds the plain UTF-8 bytes that Decode reads.
		/// </summary>
		internal static Byte[] EncodedBytes;
		/// <summary>
		/// Has one slot per GetText method. A null slot means that string has not been decoded yet.
		/// </summary>
		internal static String?[] CachedStrings;

		/// <summary>
		/// Length counts UTF-8 bytes, not characters, so a slice holding multi-byte characters
		/// yields a shorter string. The result is stored before it is returned, so later calls skip
		/// decoding.
		/// </summary>
		private static String Decode(Int32 index, Int32 offset, Int32 length)
		{
			String text = Encoding.UTF8.GetString(EncodedBytes, offset, length);
			CachedStrings[index] = text;
			return text;
		}

		/// <summary>
		/// Offsets follow on from one another: each slice starts where the one before it ends. For
		/// example, GetText1 starts at 26 because GetText0 covers bytes 0 to 25, and GetText2
		/// starts at 39 = 26 + 13. A changed length shifts every later offset.
		/// </summary>
		public static String GetText0() => CachedStrings[0] ?? Decode(0, 0, 26);
		public static String GetText1() => CachedStrings[1] ?? Decode(1, 26, 13);
		public static String GetText2() => CachedStrings[2] ?? Decode(2, 39, 12);
		public static String GetText3() => CachedStrings[3] ?? Decode(3, 51, 3);
		public static String GetText4() => CachedStrings[4] ?? Decode(4, 54, 2);
		public static String GetText5() => CachedStrings[5] ?? Decode(5, 56, 12);
		public static String GetText6() => CachedStrings[6] ?? Decode(6, 68, 9);
		public static String GetText7() => CachedStrings[7] ?? Decode(7, 77, 12);
		public static String GetText8() => CachedStrings[8] ?? Decode(8, 89, 28);
		public static String GetText9() => CachedStrings[9] ?? Decode(9, 117, 30);
		public static String GetText10() => CachedStrings[10] ?? Decode(10, 147, 26);
		public static String GetText11() => CachedStrings[11] ?? Decode(11, 173, 18);
		public static String GetText12() => CachedStrings[12] ?? Decode(12, 191, 22);
		public static String GetText13() => CachedStrings[13] ?? Decode(13, 213, 22);
		public static String GetText14() => CachedStrings[14] ?? Decode(14, 235, 24);
		public static String GetText15() => CachedStrings[15] ?? Decode(15, 259, 29);
		public static String GetText16() => CachedStrings[16] ?? Decode(16, 288, 26);
		public static String GetText17() => CachedStrings[17] ?? Decode(17, 314, 38);
		public static String GetText18() => CachedStrings[18] ?? Decode(18, 352, 39);
		public static String GetText19() => CachedStrings[19] ?? Decode(19, 391, 32);
		public static String GetText20() => CachedStrings[20] ?? Decode(20, 423, 32);
		public static String GetText21() => CachedStrings[21] ?? Decode(21, 455, 29);
		public static String GetText22() => CachedStrings[22] ?? Decode(22, 484, 24);
		public static String GetText23() => CachedStrings[23] ?? Decode(23, 508, 16);
		public static String GetText24() => CachedStrings[24] ?? Decode(24, 524, 27);
		public static String GetText25() => CachedStrings[25] ?? Decode(25, 551, 25);
		public static String GetText26() => CachedStrings[26] ?? Decode(26, 576, 38);
		public static String GetText27() => CachedStrings[27] ?? Decode(27, 614, 5);

		static StringTable()
		{
			// Sized 28 to match GetText0 through GetText27.
			CachedStrings = new String[28];
			EncodedBytes = new Byte[] { 155, 154, 135, 155, 158, 128, 158, 157, 144, 149, 128, 144, 144, 157, 149, 149, 128, 139, 143, 153, 147, 143, 138, 135, 130, 131, 130, 135, 152, 134, 133, 155, 184, 187, 166, 184, 184, 190, 188, 204, 229, 230, 238, 245, 197, 232, 234, 241, 255, 227, 236, 185, 229, 191, 176, 189, 211, 227, 249, 210, 250, 254, 241, 251, 158, 203, 213, 201, 194, 207, 185, 158, 135, 145, 192, 220, 198, 203, 196, 169, 147, 153, 138, 152, 140, 134, 220, 192, 210, 178, 128, 152, 181, 155, 157, 144, 164, 191, 137, 188, 186, 167, 169, 163, 182, 170, 163, 160, 178, 174, 171, 171, 155, 188, 189, 183, 170, 158, 191, 190, 183, 160, 163, 133, 185, 188, 177, 187, 107, 94, 92, 65, 75, 65, 88, 68, 65, 66, 84, 72, 73, 73, 101, 66, 95, 85, 76, 123, 76, 80, 75, 78, 87, 65, 113, 68, 66, 95, 81, 91, 126, 98, 107, 104, 122, 102, 99, 99, 67, 100, 101, 111, 114, 70, 116, 108, 89, 119, 113, 124, 112, 107, 85, 115, 116, 124, 81, 118, 115, 121, 96, 88, 3, 12, 26, 8, 26, 6, 3, 3, 39, 13, 7, 8, 8, 2, 43, 21, 14, 18, 23, 23, 13, 62, 9, 9, 26, 28, 2, 24, 12, 22, 0, 28, 37, 37, 23, 26, 38, 46, 62, 41, 98, 126, 96, 109, 102, 6, 49, 49, 50, 52, 42, 48, 36, 62, 40, 52, 61, 61, 15, 2, 53, 56, 36, 48, 138, 150, 136, 133, 142, 238, 217, 217, 202, 204, 210, 200, 220, 198, 208, 204, 213, 213, 231, 251, 209, 203, 255, 209, 219, 208, 219, 212, 196, 151, 137, 149, 166, 171, 201, 252, 250, 231, 227, 255, 235, 249, 225, 245, 239, 232, 234, 218, 216, 233, 247, 238, 237, 250, 238, 189, 175, 179, 188, 177, 215, 226, 224, 253, 133, 153, 129, 147, 143, 155, 133, 130, 140, 188, 162, 147, 137, 144, 151, 128, 136, 164, 185, 137, 142, 147, 149, 158, 147, 135, 153, 158, 152, 215, 201, 213, 230, 235, 137, 188, 186, 167, 163, 191, 171, 185, 161, 181, 175, 168, 170, 154, 143, 169, 180, 144, 176, 169, 179, 182, 183, 161, 143, 146, 183, 180, 188, 176, 122, 74, 92, 65, 14, 18, 12, 1, 2, 98, 85, 85, 78, 72, 86, 76, 64, 90, 76, 80, 81, 81, 99, 110, 87, 64, 67, 88, 89, 89, 96, 90, 97, 110, 102, 122, 46, 50, 44, 33, 34, 66, 117, 117, 110, 104, 118, 108, 96, 122, 108, 112, 113, 113, 67, 79, 119, 117, 98, 116, 101, 127, 64, 122, 1, 14, 6, 26, 78, 82, 76, 65, 66, 34, 21, 21, 14, 8, 22, 12, 0, 26, 12, 16, 17, 17, 35, 60, 2, 26, 51, 29, 31, 18, 26, 1, 57, 107, 117, 105, 98, 111, 13, 56, 54, 43, 47, 51, 47, 61, 37, 49, 51, 52, 54, 6, 11, 44, 57, 47, 33, 115, 109, 113, 122, 119, 16, 52, 222, 202, 247, 237, 203, 195, 201, 217, 199, 131, 157, 129, 138, 135, 237, 203, 217, 215, 205, 221, 219, 224, 248, 210, 209, 198, 221, 212, 216, 195, 242, 218, 230, 239, 237, 251, 174, 178, 172, 161, 162, 202, 238, 226, 234, 242, 224, 224, 197, 223, 247, 250, 235, 242, 249, 243, 230, 213, 249, 253, 243, 183, 169, 181, 191, 133, 137, 139, 130, 138, 204, 153, 141, 195, 131, 142, 136, 145, 129, 151, 142, 219, 140, 145, 155, 223, 174, 152, 129, 134, 156, 133, 169, 190, 144, 213, 172, 185, 167, 164, 238, 232, 235, 237, 182, 172, 224 };
			// Each byte is XORed with its own position and then with 170, and the cast keeps only
			// the low eight bits. At position 300, for example, the position term acts as XOR with
			// 44, since 300 − 256 = 44. The static constructor finishes before any member is used,
			// so no GetText call can read a byte that has not been transformed yet.
			for (Int32 index = 0; index < EncodedBytes.Length; index++) EncodedBytes[index] = (Byte)((EncodedBytes[index] ^ index) ^ 170);
		}
	}
}
