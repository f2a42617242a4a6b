/*
 * Turns each cached payment into general-ledger records: when enabled, one transaction record for
 * the payment, and up to three activity rows for the payment itself, the applied funds and any
 * refund. The payment feed comes straight from the payment cache. The account and contact caches
 * only resolve the payment's account reference into a contact id. That id, together with the
 * matter reference, picks the single parent attached to every activity row.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Agents.Am.Extensions;
using UniversalMigrator.Agents.Am.Json.Extensions;
using UniversalMigrator.Data;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;
using StorageRecord = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.GlTransactionPacket>;
using StorageRecordGlActivity = UniversalMigrator.Storage.Frame<UniversalMigrator.Storage.GlActivityPacket>;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class FinancialTransactionAgent : Agent<PaymentJson, Include_Any>
   {
   public required Include_GlTransaction Include_GlTransaction { protected get; init; }
   public required Include_GlActivity    Include_GlActivity    { protected get; init; }

   public required PaymentCache Cache    { protected get; init; }
   public required AccountCache Accounts { protected get; init; }
   public required ContactCache Contacts { protected get; init; }
   protected override async IAsyncEnumerable<object> ConvertItemAsync( PaymentJson Input, QueryExtractorInputContext InputContext )
      {
      var                                                      payment_id    = Input.Id;
      // Bank account id stamped on every activity row as its GL bank account.
      var                                                      ACCOUNT_ID    = Input.Bank_Account?.Id ?? nameof(payment_id);
      // Resolves the account reference through the account and contact caches; the result is the
      // contact candidate passed after the matter candidate to FirstValidOrBlank.
      string                                                   account_ref   = GetAccountOrContactId( Accounts, Contacts, Input.Account_Ref?.Id );

      (string account_id, string account_type) = PolymorphicIds.FirstValidOrBlank( [ ( Input.Matter_Ref?.Id,           MigrationDbContextTables.MatterPacket ),
                                                                                      ( account_ref,                      MigrationDbContextTables.ContactPacket ) ] );
      // The transaction record carries the payment id that each activity row below uses as its GL
      // transaction id.
      if ( Include_GlTransaction.IsEnabled( false ) )
         {
         yield return new StorageRecord()
            {
            Original       =
               {
               Id      = payment_id,
               Date    = Input.Date,
               Created = { At = Input.Created_At },
               Updated = { At = Input.Updated_At },
               },
            Source         = { Content = Serialize( Input ) }
            }.WithMeta( Input ).Create();
         }

      // The activity rows are built independently of the transaction switch above.
      if ( Include_GlActivity.IsEnabled( false ) )   
         {
         // Ordinals 1 to 3 fix the display order. Funds is the applied part, negated: a total of
         // 100 with 30 unapplied gives -70. Reversal is the negated refund.
         foreach( var row in new []
            {
            ( Kind: GlActivityPacketKinds.Payment,   Ordinal: 1, Amount: Input.Total_Amount,                             ReferenceCode: $"{Input.Number}",  Subject: Input.Payee ?? nameof(payment_id),                            Description: Input.Notes ?? nameof(payment_id) ),
            ( Kind: GlActivityPacketKinds.Funds,     Ordinal: 2, Amount: -(Input.Total_Amount - Input.Unapplied_Amount),  ReferenceCode: nameof(payment_id), Subject: GlActivityPacketSubjects.UnappliedFunds_RE_Payment(payment_id), Description: nameof(payment_id) ),
            ( Kind: GlActivityPacketKinds.Reversal,  Ordinal: 3, Amount: -Input.RefundedAmount,                           ReferenceCode: nameof(payment_id), Subject: GlActivityPacketSubjects.ReverseFina,                         Description: nameof(payment_id) )
            })
            {
            // Zero rows are dropped: a payment with nothing applied, such as a total of 100 and
            // 100 unapplied, yields no Funds row, and one with no refund yields no Reversal row.
            if ( row.Amount != decimal.Zero )
               {
               // The id combines the payment id and the row kind, so the up to three rows of one
               // payment get distinct ids. Each row stores the full serialized payment as its
               // source.
               yield return new StorageRecordGlActivity()
                  {
                  Original       =
                     {
                     Id      = Frame.AggregateId( [ payment_id, row.Kind ] ),
                     Kind    = row.Kind,
                     DisplayOrder = row.Ordinal,
                     ReferenceCode = row.ReferenceCode,
                     Subject = row.Subject,
                     Description = row.Description,
                     Date    = Input.Date,
                     Amount  = row.Amount,
                     Parent  = PolymorphicIds.From( account_id, account_type ),
                     GlBankAccount = { Id = ACCOUNT_ID },
                     GlTransaction = { Id = payment_id },
                     Created = { At = Input.Created_At },
                     Updated = { At = Input.Updated_At },
                     },
                  Source         = { Content = Serialize( Input ) }
                  }.WithMeta( Input ).Create();
               }
            }
         }
      }
   /// <summary>
   /// The cache itself is the async stream of payments; the token is not passed on.
   /// </summary>
   protected override IAsyncEnumerable<PaymentJson> GetItemsAsync( CancellationToken Token ) => Cache;
   }
