/*
 * Converts each legacy bank account into at most one GL bank account packet. The packet is
 * produced only when the Include_GlBankAccount flag is enabled, and it is off by default, so
 * otherwise the account yields nothing.
 */
using System;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class BankAccountAgent: UniversalMigrator.Extract.FilePro.Agents.Agent < UniversalMigrator.Extract.FilePro.Legacy.BankAccount , UniversalMigrator.Agents.Include_Any > {
	public  BankAccountAgent () {
	}
	
	public required UniversalMigrator.Agents.Include_GlBankAccount Include_GlBankAccount { protected get; init; }

	protected override async  System.Collections.Generic.IAsyncEnumerable < System.Object > ConvertItemAsync( UniversalMigrator.Extract.FilePro.Legacy.BankAccount Input , UniversalMigrator.Agents.QueryExtractorInputContext InputContext ) {
		// A null legacy id still gets a packet, under the fixed placeholder id.
		var Id = Input.Id ?? "Invalid ID";
		
		// Equals here is an ordinal, case-sensitive comparison, so only an exact "Trust Account"
		// marks a trust account.
		var IsTrustAccount = Input.BankType.AsText().Equals( GLTrustBankAccountType );
			
		if ( UniversalMigrator.Agents.FlagOptions. IsEnabled ( Include_GlBankAccount , Default: false ) )
		{
			UniversalMigrator.Storage. Frame < UniversalMigrator.Storage. GlBankAccountPacket > Frame = new ();
			
			// Inactive accounts are still emitted, but with Deleted status.
			Frame.Original.Status = Input.IsActive ? PacketStatus.Ok : PacketStatus.Deleted ;
			
			Frame.Original.Id = Id;

			Frame.Original.Kind = IsTrustAccount ? "Trust Account" : "Bank Account" ;
			Frame.Original.Subject = Input.Subject;
			Frame.Original.Description = Input.Dscription;

			var o = Frame.Create () ;
			yield return o;
		}
	}
}
