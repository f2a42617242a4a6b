/*
 * Reads rows of the legacy DiaryClass table into DocumentCategory records keyed by Cvc_Code.
 * ListAsync hands a fixed SELECT and Parser to LegacyParser.ListAsync, which calls Parser for each
 * row. Parser fills Id and ReferenceCode from the same column and derives IsActive from the
 * retired flag.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy {
	/// <remarks>ԫܩݯڭۡכ​DiaryClass</remarks>
	internal record DocumentCategory : LegacyRecord<string> {
		public required bool IsActive {
			get;
			init;
		}

		public required string ReferenceCode {
			get;
			init;
		}

		/// <remarks>Cvc_Description</remarks>
		public required string Subject {
			get;
			init;
		}

		/// <summary>
		/// The debugger display adds Subject as data and marks the entry enabled or disabled from
		/// IsActive.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject)
				.Status.IsEnabled(IsActive)
			;
		}

		private static DocumentCategory Parser(DataReaderParserContext Context) {
			// Id and ReferenceCode are read the same way from Cvc_Code. IsActive negates
			// RetiredYN, so a category flagged retired comes out inactive.
			return new() {
				Id = Context.ClassCode("Cvc_Code"),
				ReferenceCode = Context.ClassCode("Cvc_Code"),
				Subject = Context.ClassDescription("Cvc_Description"),
				IsActive = !Context.RetiredYN("Cvc_Retired")
			};
		}

		public static IAsyncEnumerable<DocumentCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default) {
			const string cmd = @"SELECT
	[Cvc_Code],[Cvc_Description],[Cvc_Retired]
FROM
	[DiaryClass] AS Category WITH (NOLOCK)
";

			return LegacyParser.ListAsync<DocumentCategory>(ConnectionString, ConnectionType, Parser, cmd, Token);
		}
	}

}
