/*
 * Reads client contact rows from the legacy contact table into immutable records, one per row.
 * ListAsync supplies the SQL text and the static Parser to LegacyParser.ListAsync, which streams
 * the results asynchronously. Parser maps each named column onto one property, and the record's Id
 * is the client code, so records can be matched back to their client.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// Keyed by the client code alone, so two selected rows with the same cl_code give two records
/// sharing one Id.
/// </summary>
internal record ClientContact : LegacyRecord<string>
  {
    #region Properties

    public required String    Type { get; init; }
    public required String    FullName { get; init; }
    public required String    LegalName { get; init; }
    public required String    PostalAddress { get; init; }
    public required String    LegalAddress { get; init; }
    public required String    Phone_Main { get; init; }
    public required String    Phone_Cell { get; init; }
    public required String    Phone_Fax { get; init; }
    public required String    Email { get; init; }

    #endregion

    #region Overrides of Record

    /// <summary>
    /// Adds FullName to the base display data so each record shows the contact name in the
    /// debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

    #endregion

    #region Functions

    /// <summary>
    /// Every text column is read with AllowNull: true, so an empty database value does not stop the
    /// row from being parsed; only cl_code goes through ClCode instead.
    /// </summary>
    private static ClientContact Parser(DataReaderParserContext Context)
      {
      return new ClientContact
        {
        Id = Context.ClCode("cl_code"),
        Type = Context.TryParseString("con_type", AllowNull: true),
        FullName = Context.TryParseString("con_name", AllowNull: true),
        LegalName = Context.TryParseString("con_legalname", AllowNull: true),
        PostalAddress = Context.TryParseString("con_postaddress", AllowNull: true),
        LegalAddress = Context.TryParseString("con_legaladdress", AllowNull: true),
        Phone_Main = Context.TryParseString("con_tel_main", AllowNull: true),
        Phone_Cell = Context.TryParseString("con_tel_cell", AllowNull: true),
        Phone_Fax = Context.TryParseString("con_tel_fax", AllowNull: true),
        Email = Context.TryParseString("con_email", AllowNull: true),
        };
      }

    public static IAsyncEnumerable<ClientContact> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
      {
      // The column names here match the names Parser passes to the context, so renaming a column
      // means changing both places; only rows with con_fk equal to 2 and a non-null client code
      // are read.
      String cmd_txt =
        """
        select cl_code
        , con_type
        , con_name
        , con_legalname
        , con_postaddress
        , con_legaladdress
        , con_tel_main
        , con_tel_cell
        , con_tel_fax
        , con_email
        FROM contact
        WHERE con_fk = 2
          AND cl_code IS NOT NULL;
        """;
      // Returns the lazy sequence without awaiting, so the query runs as the caller enumerates,
      // and the token is passed along for cancellation.
      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, cmd_txt, Token);
      }

    #endregion
  }
