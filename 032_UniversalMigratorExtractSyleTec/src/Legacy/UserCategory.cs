namespace UniversalMigrator.Extract.SyleTec.Legacy;
using Extract.Legacy;
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// UserCategory Designates standard names for categorizing goods or services.
/// </summary>
internal record UserCategory : Category
{
   /// <summary>
   /// Parser to initialize records from DB
   /// </summary>
   /// <param name="Context">Context</param>
   protected static new UserCategory Parser( DataReaderParserContext Context ) =>
      new()
      {
         Id = Context.Id(),
         ReferenceCode = Context.ReferenceCode(),
         Description = Context.Description(),
         Created_At = Context.Created_At(),
         Updated_At = Context.Updated_At(),
         Created_By = Context.Created_By(),
         Updated_By = Context.Updated_By(),
      };
   /// <summary>
   /// List records asyncroniously
   /// </summary>
   /// <param name="ConnectionString">Connection string</param>
   /// <param name="ConnectionType">Connection string format</param>
   /// <param name="Token">Cancellation Token</param>
   /// <returns></returns>
   public static new IAsyncEnumerable<UserCategory> ListAsync( String ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default ) =>
      LegacyParser.ListAsync<UserCategory>( ConnectionString , ConnectionType , Parser , @$"SELECT * FROM {nameof( UserCategory )}" , Token: Token );
}
