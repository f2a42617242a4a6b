/*
 * Gives each legacy field its column name and reads it through the context's typed parsers, so
 * record parsers such as UserDepartment's can call Context.IsActive() without repeating column
 * names or types. Each name-based reader has a default column that a caller may override. The
 * ordinal overloads read by position instead. Text is read with empty text in place of null, and
 * XML columns are deserialized into objects.
 */
namespace UniversalMigrator.Extract.SyleTec.Legacy;

using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal static class __DataReaderParserContextExtensions
{
   public static long Id( this DataReaderParserContext This , string Column = "Id" ) =>
      This.TryParseLong( Column );
   public static long DetailId( this DataReaderParserContext This , string Column = "DetailId" ) =>
      This.TryParseLong( Column );
   /// <summary>
   /// Several readers use columns with other names. This one reads CustomerId, NameId reads
   /// EntityId, and the update readers read ModifiedById and ModifiedDate.
   /// </summary>
   public static long CustomerNameId( this DataReaderParserContext This , string Column = "CustomerId" ) =>
      This.TryParseLong( Column );
   public static long ContactNameId( this DataReaderParserContext This , string Column = "ContactId" ) =>
      This.TryParseLong( Column );
   public static long EmployeeNameId( this DataReaderParserContext This , string Column = "EmployeeId" ) =>
      This.TryParseLong( Column );
   public static long NameId( this DataReaderParserContext This , string Column = "EntityId" ) =>
      This.TryParseLong( Column );
   public static DateTime Created_At( this DataReaderParserContext This , string Column = "Created" ) =>
      This.TryParseDateTime( Column );
   public static long Created_By( this DataReaderParserContext This , string Column = "CreatedById" ) =>
      This.TryParseLong( Column );
   public static long Updated_By( this DataReaderParserContext This , string Column = "ModifiedById" ) =>
      This.TryParseLong( Column );
   public static DateTime Updated_At( this DataReaderParserContext This , string Column = "ModifiedDate" ) =>
      This.TryParseDateTime( Column );
   /// <summary>
   /// The code comes from the Code column, and a null value gives empty text rather than null.
   /// </summary>
   public static string ReferenceCode( this DataReaderParserContext This , string Column = "Code" ) =>
      This.TryParseString( Column , true );
   public static string Subject( this DataReaderParserContext This , string Column = "Subject" ) =>
      This.TryParseString( Column , true );
   public static string Description( this DataReaderParserContext This , string Column = "Description" ) =>
      This.TryParseString( Column , true );
   public static long TypeId( this DataReaderParserContext This , string Column = "TypeId" ) =>
      This.TryParseLong( Column );
   /// <summary>
   /// Flags go through ParseBool, not a Try parser like the numeric, date and text readers here.
   /// </summary>
   public static bool IsDefault( this DataReaderParserContext This , string Column = "IsDefault" ) =>
      This.ParseBool( Column );
   public static bool IsActive( this DataReaderParserContext This , string Column = "Active" ) =>
      This.ParseBool( Column );
   public static string Type( this DataReaderParserContext This , string Column = "Type" ) =>
      This.TryParseString( Column , true );
   /// <summary>
   /// The readers above by position, for the queries whose rows are read by column number.
   /// </summary>
   public static long Id( this DataReaderParserContext This , int Ordinal ) =>
      This.TryParseLong( Ordinal );
   /// <summary>
   /// With the fallback on, a null value becomes empty text, so the nullable result can be asserted
   /// non-null.
   /// </summary>
   public static string ReferenceCode( this DataReaderParserContext This , int Ordinal ) =>
      This.TryParseString( Ordinal , true )!;
   public static DateTime Created_At( this DataReaderParserContext This , int Ordinal ) =>
      This.TryParseDateTime( Ordinal );
   public static long Created_By( this DataReaderParserContext This , int Ordinal ) =>
      This.TryParseLong( Ordinal );
   public static DateTime Updated_At( this DataReaderParserContext This , int Ordinal ) =>
      This.TryParseDateTime( Ordinal );
   /// <summary>
   /// The text at this position; with <paramref name="FallbackToEmpty"/> a null value gives empty
   /// text.
   /// </summary>
   public static string? TryParseString( this DataReaderParserContext This , int Ordinal , bool FallbackToEmpty ) =>
      FallbackToEmpty ? This.TryParseString( Ordinal ) ?? string.Empty : This.TryParseString( Ordinal );
   /// <summary>
   /// The column's XML text read into <typeparamref name="T"/>; a null or blank value gives null.
   /// </summary>
   public static T? TryParseXml<T>( this DataReaderParserContext This , string Column ) where T : class
   {
      var Text = This.TryParseString( Column , true );
      // A column that is null, empty or only whitespace gives null before any serializer is built.
      if( string.IsNullOrWhiteSpace( Text ) )
      {
         return null;
      }
      // The string reader is disposed when the method returns, whether deserialization succeeds or
      // throws.
      using var Reader = new System.IO.StringReader( Text );
      // A new XmlSerializer is built on every call. Text that does not match T's XML shape makes
      // Deserialize throw InvalidOperationException rather than return null.
      return (T?)new System.Xml.Serialization.XmlSerializer( typeof( T ) ).Deserialize( Reader );
   }
}
