namespace UniversalMigrator.Extract.SyleTec.Legacy;
using Extract.Legacy;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

/// <summary>
/// UserDepartment Defines company departments.
/// </summary>
internal record UserDepartment : Category
{
   /// <summary>
   /// This is required, so every way of building a UserDepartment has to set it, and the Parser
   /// does this from the Active column.
   /// </summary>
   public required Boolean IsActive { get; init; }
   /// <summary>
   /// Parser to initialize records from DB
   /// </summary>
   /// <param name="Context">Context</param>
   protected static new UserDepartment Parser( DataReaderParserContext Context ) =>
      new()
      {
         Id = Context.Id(),
         IsActive = Context.IsActive(),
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
   public static new IAsyncEnumerable<UserDepartment> ListAsync( String ConnectionString , DatabaseConnectionType ConnectionType , CancellationToken Token = default ) =>
      LegacyParser.ListAsync<UserDepartment>( ConnectionString , ConnectionType , Parser , @$"SELECT * FROM {nameof( UserDepartment )}" , Token: Token );
   /// <summary>
   /// Print members
   /// </summary>
   /// <param name="builder">Output</param>
   protected override Boolean PrintMembers( StringBuilder builder )
   {
      // A comma goes in only when the base wrote at least one member, so the output never begins
      // with a stray separator.
      if( base.PrintMembers( builder ) )
      {
         builder.Append( ", " );
      }
      builder.Append( nameof( IsActive ) );
      builder.Append( " = " );
      builder.Append( IsActive.ToString() );
      // This returns true because IsActive has always been written by this point, which tells any
      // derived PrintMembers to add its own separator.
      return true;
   }
}
