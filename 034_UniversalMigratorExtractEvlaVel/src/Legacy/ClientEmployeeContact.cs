/*
 * Reads the people listed under each client from the legacy contactperson table into immutable
 * records. ListAsync pairs its SQL text with the static Parser and hands both to
 * LegacyParser.ListAsync, which streams the records asynchronously. Each record is keyed by the
 * client code together with the row's sequence number, so one client can have several people, and
 * that key pair is also kept as separate properties for grouping and ordering.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Legacy;

/// <summary>
/// The tuple key is (client code, cep_seq), so rows of one client differ only by their sequence
/// value.
/// </summary>
internal record ClientEmployeeContact : LegacyRecord<(string, long)>
  {
    #region Properties

    public required String    ClientId { get; init; }
    public required Int64     DisplayOrder { get; init; }
    public required String    FullName { get; init; }
    public required String    Title { get; init; }
    public required String    Prefix { get; init; }
    public required String    FirstName { get; init; }
    public required String    LastName { get; init; }
    public required String    PostalAddress { get; init; }
    public required String    Phone_Home { get; init; }
    public required String    Phone_Work { get; init; }
    public required String    Phone_Cell { get; init; }
    public required String    Phone_Fax { get; init; }
    public required String    Email { get; init; }

    #endregion

    #region Overrides of Record

    /// <summary>
    /// Shows the person's full name in the debugger next to the base display data.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName);

    #endregion

    #region Functions

    /// <summary>
    /// Text columns are read with AllowNull: true so empty values do not reject the row; cep_seq is
    /// read as a long.
    /// </summary>
    private static ClientEmployeeContact Parser(DataReaderParserContext Context)
      {
      // The code and sequence are read once into locals so the same values fill both the tuple Id
      // and ClientId/DisplayOrder; for cl_code "A1" and cep_seq 3 the record gets Id ("A1", 3),
      // ClientId "A1" and DisplayOrder 3.
      String id = Context.ClCode("cl_code");
      Int64 seq = Context.TryParseLong(FieldName: "cep_seq");
      return new ClientEmployeeContact
        {
        Id = (id, seq),
        ClientId = id,
        DisplayOrder = seq,
        Title = Context.TryParseString("cep_role", AllowNull: true),
        Prefix = Context.TryParseString("cep_prefix", AllowNull: true),
        FullName = Context.TryParseString("cep_name", AllowNull: true),
        FirstName = Context.TryParseString("cep_firstname", AllowNull: true),
        LastName = Context.TryParseString("cep_surname", AllowNull: true),
        PostalAddress = Context.TryParseString("cep_postaddress", AllowNull: true),
        Phone_Cell = Context.TryParseString("cep_tel_cell", AllowNull: true),
        Phone_Work = Context.TryParseString("cep_tel_work", AllowNull: true),
        Phone_Home = Context.TryParseString("cep_tel_home", AllowNull: true),
        Phone_Fax = Context.TryParseString("cep_tel_fax", AllowNull: true),
        Email = Context.TryParseString("cep_email", AllowNull: true),
        };
      }

    public static IAsyncEnumerable<ClientEmployeeContact> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
      {
      // Unlike the contact query, no foreign-key filter is applied here, so every contactperson
      // row with a client code is read; the selected names must match those used in Parser.
      String cmd_txt =
        """
        SELECT cl_code
        , cep_seq
        , cep_role
        , cep_prefix
        , cep_name
        , cep_firstname
        , cep_surname
        , cep_postaddress
        , cep_tel_cell
        , cep_tel_work
        , cep_tel_home
        , cep_tel_fax
        , cep_email
        FROM contactperson
        WHERE cl_code IS NOT NULL;
        """;
      // Returns the sequence lazily, so no query runs until it is enumerated; the token goes with
      // it.
      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, cmd_txt, Token);
      }

    #endregion
  }
