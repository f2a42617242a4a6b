/*
 * Reads billing codes and their lexicon entries from a legacy database into immutable records.
 * Each record's ListAsync passes a fixed SQL query and its private Parser to
 * __CustomParser.ListAsync, which returns the results as an async stream. Each Parser call builds
 * one record from the current row. The parser reads values by column ordinal, so the order of
 * columns in each query and the indices in its parser must stay in step.
 */
using System;
using System.Collections.Generic;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using Label = System.String;

namespace UniversalMigrator.Extract.Fentenia.Legacy
{
    /// <summary>
    /// One row of BILLINGCATEGORY. Id is not declared here, so it comes from the base record. The
    /// other values sit in private readonly fields behind required init properties, so every
    /// property must be given when an instance is created.
    /// </summary>
    record BillingCode : LegacyRecord<Int64>
    {
        private readonly Int64? parentbillingcodeid;
        private readonly BillingCodeType type;
        private readonly Boolean isgroup;
        private readonly Boolean isseparator;
        private readonly Boolean isbillable;
        private readonly Int64 displayorder;
        private readonly String referencecode;
        private readonly Label description;
        private readonly Decimal? rate;
        private readonly DateTime? created;
        private readonly DateTime? updated;
        public required Int64? ParentBillingCodeId { get => this.parentbillingcodeid; init => parentbillingcodeid = value; }
        public required BillingCodeType Type { get => this.type; init => type = value; }
        public required Boolean IsGroup { get => this.isgroup; init => isgroup = value; }
        public required Boolean IsSeparator { get => this.isseparator; init => isseparator = value; }
        public required Boolean IsBillable { get => this.isbillable; init => isbillable = value; }
        public required Int64 DisplayOrder { get => this.displayorder; init => displayorder = value; }
        public required String ReferenceCode { get => this.referencecode; init => referencecode = value; }
        public required Label Description { get => this.description; init => description = value; }
        public required Decimal? Rate { get => this.rate; init => rate = value; }
        public required DateTime? Created_At_Utc { get => this.created; init => created = value; }
        public required DateTime? Updated_At_Utc { get => this.updated; init => updated = value; }

        /// <summary>
        /// Adds the code type, the reference code as a postfix and the description as data to the
        /// debugger text built by the base record.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(this.Type)
                .Postfix.Add(this.ReferenceCode)
                .Data.Add(this.Description)
            ;

        /// <summary>
        /// Ordinals follow the SELECT list in ListAsync, not the order of the properties:
        /// InsertTime and ModifyTime are columns 7 and 8, ReferenceCode is 9, Description is 10 and
        /// Rate is 11. Moving any column in the query shifts the ordinals of every column after it.
        /// </summary>
        private static BillingCode Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.Id(0),
                ParentBillingCodeId = Context.TryParseLong(1).DefaultIsNull(0L),
                Type = BillingCodeTypes.Parse(Context.TryParseLong(2)),
                IsGroup = Context.TryParseBool(3),
                IsSeparator = Context.IsSeparator(4),
                IsBillable = Context.TryParseBool(5),
                DisplayOrder = Context.Position(6),
                ReferenceCode = Context.Code(9),
                Description = Context.TryParseString(10, true),
                Rate = Context.TryParseDecimal(11).DefaultIsNull(Decimal.Zero),
                Created_At_Utc = Context.Created_At_Utc(7),
                Updated_At_Utc = Context.Updated_At_Utc(8),
            }
        ;
        public static IAsyncEnumerable<BillingCode> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
        {
            // The order of this column list defines the ordinals Parser reads, with
            // BillingCategoryId as column 0.
            String SQL = @"Select a.`BillingCategoryId`, a.`ParentBillingCategoryId`, a.`CategoryType`, a.`GroupFlag`, a.`SeparatorFlag`, a.`Billable`,
a.`DisplayOrder`, a.`InsertTime`, a.`ModifyTime`, a.`ReferenceCode`, a.`Description`, a.`Rate` From `BILLINGCATEGORY` a;";
            return __CustomParser.ListAsync<BillingCode>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }

    /// <summary>
    /// Lexicon rows for billing codes. Only Id, LexiconId, ForItemId and Subject are set from each
    /// row.
    /// </summary>
    record BillingCodeLexicon : LexiconBase
    {
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
            ;

        /// <summary>
        /// Columns 3 and 4 are not read. The ordinals index the LEXICONS table's own column order,
        /// because the query selects every column.
        /// </summary>
        private static BillingCodeLexicon Parser(DataReaderParserContext Context)
            => new()
            {
                Id = Context.Id(0),
                LexiconId = Context.LexiconId(1),
                ForItemId = Context.TryParseLong(2),
                Subject = Context.Label(5),
            }
        ;
        public static IAsyncEnumerable<BillingCodeLexicon> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
        {
            // Select * ties Parser's ordinals to the table's column layout, so a change in that
            // layout changes which values land in each property.
            String SQL = @"Select * From `LEXICONS` Where (`ForItemTableId` = 41);";
            return __CustomParser.ListAsync<BillingCodeLexicon>(ConnectionString, ConnectionType, Parser, SQL, Token);
        }
    }
}
