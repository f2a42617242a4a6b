/*
 * Reads legacy code rows from a database and turns each row into an immutable Code record keyed by
 * class, type and reference code. ListAsync passes the SQL text and the private Parser to
 * LegacyParser.ListAsync, which streams the results as Code records. Parser resolves the class
 * first and then feeds it to CodeTypes.Parse, because the same type text can mean different things
 * under different classes.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using a;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Galvinor.Legacy
{
    /// <summary>
    /// The key tuple must match the Id assigned in Parser: class, then type, then reference code.
    /// </summary>
    internal record Code : LegacyRecord<(CodeClass, CodeType, string)>
    {
        public required CodeClass CodeClass { get; init; }
        public required CodeType CodeType { get; init; }
        public required string ReferenceCode { get; init; }
        public required string Description_1 { get; init; }
        public required string Description_2 { get; init; }
        public required string Alpha { get; init; }
        public required decimal Amount { get; init; }
        public required string Category { get; init; }
        public required string EPCode { get; init; }
        public required string CRef { get; init; }
        /// <summary>
        /// Holds one value per rate class from CodeConfig.RateClassMin to RateClassMax, so index 0
        /// belongs to RateClassMin.
        /// </summary>
        public required ImmutableArray<decimal?> Rates { get; init; }

        /// <summary>
        /// Adds class and type after whatever the base record puts in the debugger display.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(CodeClass)
                .Data.Add(CodeType)
                ;
        }

        private static Code Parser(DataReaderParserContext Context)
        {
            var codeClass = CodeClasses.Parse(Context.TryParseString(ba.alf()));
            var codeType = CodeTypes.Parse(codeClass, Context.TryParseString(ba.zd()));
            var referenceCode = Context.TryParseString(ba.zx());
            var id = (codeClass, codeType, referenceCode);
            var rates = new List<decimal?>();
            // Each column name is the prefix followed by the class number; with a minimum of 1 and
            // a maximum of 3, three suffixed columns are read. If the maximum is below the
            // minimum, Rates ends up empty.
            for (long rateClass = CodeConfig.RateClassMin; rateClass <= CodeConfig.RateClassMax; rateClass++)
            {
                rates.Add(Context.TryParseDecimal($"{ba.alg()}{rateClass}"));
            }
            return new Code
            {
                Id = id,
                CodeClass = codeClass,
                CodeType = codeType,
                ReferenceCode = referenceCode,
                Description_1 = Context.TryParseString(ba.alh()),
                Description_2 = Context.TryParseString(ba.aii()),
                Rates = rates.ToImmutableArray(),
                Alpha = Context.TryParseString(ba.ahr()),
                Amount = Context.TryParseDecimal(ba.ali()),
                Category = Context.TryParseString(ba.alj()),
                EPCode = Context.TryParseString(ba.alk()),
                CRef = Context.TryParseString(ba.aif())
            };
        }

        #region - Methods -

        public static IAsyncEnumerable<Code> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            var sql = ba.all();
            return LegacyParser.ListAsync<Code>(ConnectionString, ConnectionType, Parser, sql, Token);
        }

        #endregion
    }
}
