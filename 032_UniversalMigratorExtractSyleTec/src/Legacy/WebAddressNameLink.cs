namespace UniversalMigrator.Extract.SyleTec.Legacy;
using Extract.Legacy;
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// WebAddressNameLink Links web addresses to names.
/// </summary>
internal record WebAddressNameLink : NameAddressLink
{
   /// <summary>
   /// Parser to initialize records from DB
   /// </summary>
   /// <param name="Context">Context</param>
   private static WebAddressNameLink Parser( DataReaderParserContext Context ) =>
      new()
         {
            NameId = Context.NameId()
          , IsDefault = Context.IsDefault()
          , AddressId = Context.TryParseLong( nameof( AddressId ) )
         };
   /// <summary>
   /// List records asyncroniously
   /// </summary>
   /// <param name="ConnectionString">Connection string</param>
   /// <param name="ConnectionType">Connection string format</param>
   /// <param name="Token">Cancellation Token</param>
   /// <returns></returns>
   public static new IAsyncEnumerable<WebAddressNameLink> ListAsync( String ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default
   ) =>
      LegacyParser.ListAsync<WebAddressNameLink>( ConnectionString , ConnectionType , Parser , @$"SELECT * FROM {nameof( WebAddressNameLink )} LEFT JOIN WebAddress ON WebAddress.Id = WebAddressNameLink.AddressId" , Token: Token );
}
