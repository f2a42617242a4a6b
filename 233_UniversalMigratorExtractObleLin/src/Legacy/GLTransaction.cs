/*
 * Defines the record for a general ledger transaction row read from a legacy database, along with
 * the code that loads it. ListAsync pairs a query text from a.bv.aml() with the private Parser and
 * hands both to LegacyParser.ListAsync, which builds each record through a
 * DataReaderParserContext. Parser reads each column by a key taken from a.bv and converts it with
 * the context's typed TryParse helpers. The record's nullable properties hold whatever those
 * helpers and their follow-up calls return. Every property is required and init-only, so each
 * record is fully set when it is constructed and cannot be reassigned afterwards.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using System.Threading;
using System;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.ObleLin.Legacy
{
	// Summary:
	//     Represents a legacy record for the general ledger transactions entity.
	record GLTransaction : AuditRecord<long>, IEquatable<GLTransaction>
	{
		/// <summary>
		/// An object initializer must set every required property, so any required property added
		/// here must also be set in Parser or the code will not compile.
		/// </summary>
		public required string Description
		{
			get;
			init;
		}

		public required string ReferenceTo
		{
			get;
			init;
		}

		public required string CheckNumber
		{
			get;
			init;
		}

		public required string PostedUser
		{
			get;
			init;
		}

		public required long? CategoryId
		{
			get;
			init;
		}

		public required long? DisplayOrder
		{
			get;
			init;
		}

		public required long? CurrencyId
		{
			get;
			init;
		}

		public required long? BankAccountId
		{
			get;
			init;
		}

		public required long? VendorId
		{
			get;
			init;
		}

		public required long? TransactionTypeId
		{
			get;
			init;
		}

		public required long? InvoiceId
		{
			get;
			init;
		}

		public required long? KeyFieldId
		{
			get;
			init;
		}

		public required long? EmployeeId
		{
			get;
			init;
		}

		public required DateTime? TransDate
		{
			get;
			init;
		}

		public required DateTime? PostedDate
		{
			get;
			init;
		}

		public required DateTime? MergeDate
		{
			get;
			init;
		}

		public required DateTime? ClearedDate
		{
			get;
			init;
		}

		public required decimal? DebitAmount
		{
			get;
			init;
		}

		public required decimal? CreditAmount
		{
			get;
			init;
		}

		/// <summary>
		/// ClearedFlag is the only non-nullable value-type property, and Parser assigns
		/// TryParseBool's result to it directly.
		/// </summary>
		public required bool ClearedFlag
		{
			get;
			init;
		}

		/// <summary>
		/// Appends Description to the Data part of the display built by the base record.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
		}

		/// <summary>
		/// Id-like columns go through TryParseLong and then DefaultIsNull with 0L, and amounts go
		/// through DefaultIsNull with decimal.Zero. Dates go through OldIsNull with a null default.
		/// String columns use TryParseString with true as its second argument, and Description uses
		/// the context's own Description helper.
		/// </summary>
		static GLTransaction Parser(DataReaderParserContext Context)
		{
			return new GLTransaction(){
				Id = Context.TryParseLong(a.bv.alx()), 
				CategoryId = Context.TryParseLong(a.bv.ajc()).DefaultIsNull<long>(0L), 
				CurrencyId = Context.TryParseLong(a.bv.aly()).DefaultIsNull<long>(0L), 
				BankAccountId = Context.TryParseLong(a.bv.alz()).DefaultIsNull<long>(0L), 
				VendorId = Context.TryParseLong(a.bv.ama()).DefaultIsNull<long>(0L), 
				TransactionTypeId = Context.TryParseLong(a.bv.amb()).DefaultIsNull<long>(0L), 
				InvoiceId = Context.TryParseLong(a.bv.aid()).DefaultIsNull<long>(0L), 
				KeyFieldId = Context.TryParseLong(a.bv.afd()).DefaultIsNull<long>(0L), 
				EmployeeId = Context.TryParseLong(a.bv.alj()).DefaultIsNull<long>(0L), 
				DisplayOrder = Context.TryParseLong(a.bv.amc()).DefaultIsNull<long>(0L), 
				ReferenceTo = Context.TryParseString(a.bv.aih(), true), 
				Description = Context.Description(a.bv.aei()), 
				CheckNumber = Context.TryParseString(a.bv.aig(), true), 
				PostedUser = Context.TryParseString(a.bv.amd(), true), 
				TransDate = Context.TryParseDateTime(a.bv.ame()).OldIsNull(default(DateTime?)), 
				PostedDate = Context.TryParseDateTime(a.bv.amf()).OldIsNull(default(DateTime?)), 
				MergeDate = Context.TryParseDateTime(a.bv.amg()).OldIsNull(default(DateTime?)), 
				ClearedDate = Context.TryParseDateTime(a.bv.amh()).OldIsNull(default(DateTime?)), 
				DebitAmount = Context.TryParseDecimal(a.bv.ami()).DefaultIsNull<decimal>(decimal.Zero), 
				CreditAmount = Context.TryParseDecimal(a.bv.amj()).DefaultIsNull<decimal>(decimal.Zero), 
				ClearedFlag = Context.TryParseBool(a.bv.amk()), 
				Created_At = Context.Created_At(a.bv.aer()), 
				Created_By_Login = Context.Created_By(a.bv.aes()), 
				Updated_At = Context.Updated_At(a.bv.aet()), 
				Updated_By_Login = Context.Created_By(a.bv.aes())
			};
		}

		//
		// Summary:
		//     Asynchronously create the list of all GLTransaction objects using the specified
		//     connection parameters.
		//
		// Parameters:
		//   ConnectionString:
		//     The database connection string used to make the connection.
		//
		//   ConnectionType:
		//     The type of database connection made.
		//
		//   Token:
		//     An optional cancellation token that can be used to cancel the operation while
		//     asynchronously enumerating.
		public static IAsyncEnumerable<GLTransaction> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// This query text is passed to LegacyParser.ListAsync, and Parser builds one record
			// from each row it returns.
			string text = a.bv.aml();
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<GLTransaction, DataReaderParserContext>)Parser, text, Token);
		}
	}
}
