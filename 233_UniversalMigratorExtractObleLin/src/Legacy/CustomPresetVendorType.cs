using System.Collections.Generic;
using UniversalMigrator.Storage;
using System.Threading;
using System;
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.ObleLin.Legacy
{
	// Summary:
	//     Represents a legacy record for the CustomPresetVendorType entity.
	record CustomPresetVendorType : CustomPresetBase, IEquatable<CustomPresetVendorType>
	{
		/// <summary>
		/// Maps one data reader row to a vendor type. Each column name is read from the shared
		/// string table rather than written inline.
		/// </summary>
		static CustomPresetVendorType Parser(DataReaderParserContext Context)
		{
			return new CustomPresetVendorType(){
				Id = Context.TryParseLong(a.bv.atb()), 
				ReferenceCode = Context.ReferenceCode(a.bv.aeh()), 
				Description = Context.Description(a.bv.aei())
			};
		}

		//
		// Summary:
		//     Asynchronously create the list of all CustomPresetVendorType objects using the
		//     specified connection parameters.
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
		public static IAsyncEnumerable<CustomPresetVendorType> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The query text is taken from the string table, and rows are parsed lazily as the
			// caller enumerates the result.
			string text = a.bv.avz();
			// The cast chooses the factory delegate overload for the method group. Cancellation
			// applies only while the sequence is being enumerated.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<CustomPresetVendorType, DataReaderParserContext>)Parser, text, Token);
		}
	}
}
