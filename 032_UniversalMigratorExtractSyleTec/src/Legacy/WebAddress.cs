namespace UniversalMigrator.Extract.SyleTec.Legacy;
using Extract.Legacy;
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// WebAddress Holds a web address of a given type.
/// </summary>
internal record WebAddress : LegacyRecord<Int64>
{
   /// <summary>
   /// The value is read from the Type column through the Type extension.
   /// </summary>
   public required String Type { get; init; }
   /// <summary>
   /// The address text comes from a column with the same name as the table, which is WebAddress.
   /// </summary>
   public required String Value { get; init; }
   /// <summary>
   /// Provides a human readable view of an instance in debugger
   /// </summary>
   /// <param name="Builder">Building instructions</param>
   public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder ) =>
      base.GetDebuggerDisplayBuilder( Builder )
         .Type.Add( Type )
         .Data.Add( Value );
   /// <summary>
   /// Parser
   /// </summary>
   /// <param name="Context">Context</param>
   private static WebAddress Parser( DataReaderParserContext Context ) =>
      new()
      {
         Id = Context.Id()
       , Type = Context.Type()
       , Value = Context.TryParseString( nameof( WebAddress ) , true )
      };
   /// <summary>
   /// List records asyncroniously
   /// </summary>
   /// <param name="ConnectionString">Connection string</param>
   /// <param name="ConnectionType">Connection string format</param>
   /// <param name="Token">Cancellation Token</param>
   /// <returns></returns>
   public static new IAsyncEnumerable<WebAddress> ListAsync( String ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default ) =>
      LegacyParser.ListAsync<WebAddress>( ConnectionString , ConnectionType , Parser , @$"SELECT * FROM {nameof( WebAddress )}" , Token: Token );
}
