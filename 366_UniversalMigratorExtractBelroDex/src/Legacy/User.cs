/*
 * Loads staff accounts from the legacy [User] table into immutable User records and skips the row
 * whose username is 'sa'. ListAsync builds the query with TableField aliases and passes it with
 * Parser to LegacyParser.ListAsync. Parser reads each alias back, inverts the LockUser flag into
 * IsActive and passes the billing rate key through ZeroIsNull. TimeActivity refers to these
 * records by [User].id, which it finds by matching empnumber to the event's staff code.
 */
namespace UniversalMigrator.Extract.BelroDex.Legacy;

using System;
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal partial record User : LegacyRecord<long>
{
   /// <summary>
   /// Global User Name for the User.
   /// </summary>
   public required string     UserName             { get; init; }
   /// <summary>
   /// Password as stored in the legacy database.
   /// </summary>
   public required string     Password             { get; init; }
   /// <summary>
   /// The Full Name printed on Documents (Full Name).
   /// </summary>
   public required string     FullName             { get; init; }
   public required string     FirstName            { get; init; }
   public required string     LastName             { get; init; }
   /// <summary>
   /// Read from [User].UserCategoryID as a required, non-nullable key.
   /// </summary>
   public required long       UserCategoryId       { get; init; }
   /// <summary>
   /// Read from [User].BillingRateID and passed through ZeroIsNull before it is stored.
   /// </summary>
   public required long?      DefaultBillingRateId { get; init; }
   public required string     Email                { get; init; }
   public required string     Phone                { get; init; }
   public required string     Fax                  { get; init; }
   /// <summary>
   /// The inverse of the legacy LockUser column: a locked user (true) becomes inactive (false), and
   /// an unlocked user becomes active.
   /// </summary>
   public required bool       IsActive             { get; init; }

   /// <summary>
   /// Debugger text shows the full name as data, the email as a postfix and IsActive as the enabled
   /// status.
   /// </summary>
   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
   {
      return
      base.GetDebuggerDisplayBuilder(Builder)
         .Data   .Add(FullName)
         .Postfix.Add(Email)
         .Status .IsEnabled(IsActive)
         ;
   }
}

partial record User
{
   /// <summary>
   /// Every text column is read with TryParseString and the same second argument, true. Only the
   /// keys and the lock flag need other parsing or inversion.
   /// </summary>
   static User Parser(DataReaderParserContext Context)
   {
      return new User
      {
         Id = Context.RecordId(TableField.Id                     ),
         UserCategoryId = Context.TryParseLong(TableField.UserCategory_Key),
         DefaultBillingRateId    = Context.TryParseLong(TableField.DefaultBillingRate_Key).ZeroIsNull(),
         IsActive                   = !   Context.TryParseBool(TableField.LockUser) ,
         UserName = Context.TryParseString(TableField.User_UserName, true),
         Password = Context.TryParseString(TableField.User_Password, true),
         FullName = Context.TryParseString(TableField.FullName, true),
         FirstName = Context.TryParseString(TableField.User_FirstName, true),
         LastName = Context.TryParseString(TableField.User_LastName, true),
         Email = Context.TryParseString(TableField.User_Email, true),
         Phone = Context.TryParseString(TableField.User_Phone, true),
         Fax = Context.TryParseString(TableField.User_Fax, true),
      };
   }
   public static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
   {
      // Rows come back in ascending id order, and the WHERE clause leaves out the account named
      // 'sa'.
      const string @Query =
           $"""
            SELECT       [User].id                AS {TableField.Id               }
                        ,[User].UserCategoryID    AS {TableField.UserCategory_Key  }
                        ,[User].BillingRateID     AS {TableField.DefaultBillingRate_Key  }
                        ,[User].LockUser          AS {TableField.LockUser          }
                        ,[User].username          AS {TableField.User_UserName     }
                        ,[User].password          AS {TableField.User_Password     }
                        ,[User].fullname          AS {TableField.FullName   }
                        ,[User].firstnames        AS {TableField.User_FirstName    }
                        ,[User].surname           AS {TableField.User_LastName     }
                        ,[User].email             AS {TableField.User_Email     }
                        ,[User].tel               AS {TableField.User_Phone        }
                        ,[User].fax               AS {TableField.User_Fax          }
            FROM         [User]
            WHERE        [User].username <> 'sa'
            ORDER BY     [User].id ASC
            """
            ;

      System.String @query = @Query;

      return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @query, Token);
   }
}
