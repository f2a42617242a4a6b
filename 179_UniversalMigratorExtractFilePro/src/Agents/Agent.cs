/*
 * Serves as the abstract base for FilePro extractor agents: by default it streams every TData row
 * from LegacyDb through GetItemsAsync, and derived agents turn those rows into output objects. It
 * also gives subclasses shared helpers. These helpers build table-scoped ids through
 * Frame.PrefixId, rebuild a document folder's path by walking parent links in a
 * DocumentFolderCache, and expose fixed custom-field label strings. LegacyDb and TargetTimeZone
 * are required init-only members, so every agent must be given both when it is created.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Data.Tables;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.FilePro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal abstract partial class Agent< TData , TOptions >: UniversalMigrator.Agents. QueryExtractorAgent< TData , TOptions , NoAgentArgs > where TOptions :class {
	protected  Agent () {
	}
	
	/// <summary>
	/// Source queried by the default GetItemsAsync; derived agents can read it but cannot reassign
	/// it after initialization.
	/// </summary>
	public required LegacyDatabase LegacyDb { protected get; init; }

	public required UniversalMigrator.Engine. Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

	/// <summary>
	/// Each Get…Id helper pairs a raw legacy id with one TableIds value through Frame.PrefixId, so
	/// ids for different tables are built the same way.
	/// </summary>
	protected static string GetCreditorId( string Id ) => UniversalMigrator.Storage. Frame.PrefixId (  TableIds.Creditor  , Id ) ;
	protected static string GetContactId( string Id ) => UniversalMigrator.Storage. Frame.PrefixId (  TableIds.Contact  , Id ) ;

	protected static string GetMatterTypeId( string Id ) => UniversalMigrator.Storage. Frame.PrefixId (  TableIds.MatterType  , Id ) ;

	protected static string GetPracticeAreaId( string Id ) => UniversalMigrator.Storage. Frame.PrefixId (  TableIds.PracticeArea  , Id ) ;

	/// <summary>
	/// Walks from FolderId up through ParentId links and inserts each found folder at the front, so
	/// the list runs root first. For example, folder 7 with parent 3, whose parent is null, yields
	/// [3, 7]. A null FolderId yields an empty list.
	/// </summary>
	protected static System.Collections.Generic.LinkedList < UniversalMigrator.Extract.FilePro.Legacy.DocumentFolder > GetFolderStack( DocumentFolderCache Cache , long? FolderId ) {
		 System.Collections.Generic.LinkedList < UniversalMigrator.Extract.FilePro.Legacy.DocumentFolder > Stack = new ();
		 System.Collections.Generic.HashSet<long> IdsSeen = new ();

		 long? CurrentId = FolderId;
		
		 while ( CurrentId != null )
		{
			 long Id = CurrentId.GetValueOrDefault ();
			
			// Add returns false for an id already visited, so a parent cycle such as 7 → 3 → 7
			// stops the walk instead of looping forever.
			if ( ! IdsSeen.Add ( Id ) )
			{
				break;
			}
			
			// Looks the id up in Cache.ById, with null as the fallback when the id is absent.
			var Folder = Cache.ById.TryGetValue ( Id , null );
			
			if ( Folder is not null )
			{
				Stack.AddFirst ( Folder );
			}
			
			// An id missing from the cache gives a null Folder, which ends the walk. The chain is
			// then cut at the first unknown ancestor, and only the folders found below it are
			// kept.
			CurrentId = Folder?.ParentId;
		}
		
		return Stack;
	}
	
	/// <summary>
	/// Joins folder names in root-to-leaf order, because GetFolderStack adds each parent in front
	/// of its child.
	/// </summary>
	protected static string GetFolderPath( DocumentFolderCache Cache , long? FolderId ) =>
		UniversalMigrator.Storage. FolderNames.JoinFolderName ( GetFolderStack ( Cache , FolderId ).Select ( x => x.FolderName ) ) ;

	/// <summary>
	/// Default item source, which subclasses may override to supply items from somewhere other than
	/// LegacyDb.
	/// </summary>
	protected override System.Collections.Generic.IAsyncEnumerable < TData > GetItemsAsync( System.Threading.CancellationToken Token ) {
		return LegacyDb.ListAsync < TData > ( Token );
	}
	
	protected static string GetExpenseEntryTemplateId( string Id ) => UniversalMigrator.Storage. Frame.PrefixId (  TableIds.ExpenseEntryTemplate  , Id ) ;
	
	/// <summary>
	/// Takes a nullable long, unlike the string-based helpers above, and passes it to PrefixId
	/// unchanged.
	/// </summary>
	protected static string GetExpenseEntryId( long? Id ) => UniversalMigrator.Storage. Frame.PrefixId (  TableIds.ExpenseEntry  , Id ) ;
	
	/// <summary>
	/// The Custom_Contact_* labels are fixed names for contact custom fields; each property returns
	/// the same literal on every call.
	/// </summary>
	protected static string Custom_Contact_Aba => "Aba" ;
	protected static string Custom_Contact_Branch => "Branch" ;
	protected static string Custom_Contact_Bsb => "Bsb" ;
	protected static string Custom_Contact_Business_Kit => "Business Kit" ;
	protected static string Custom_Contact_Child => "Child" ;
	protected static string Custom_Contact_Credit_Ok => "Credit Ok" ;
	protected static string Custom_Contact_Creditor_DefDays => "Creditor DefDays" ;
	protected static string Custom_Contact_DX => "DX" ;
	protected static string Custom_Contact_DirectorsId => "DirectorsId" ;
	protected static string Custom_Contact_Drawer => "Drawer" ;
	protected static string Custom_Contact_EmploymentCode => "EmploymentCode" ;
	protected static string Custom_Contact_Identity_Verified_At => "Identity Verified At" ;
	protected static string Custom_Contact_Insurer => "Insurer" ;
	protected static string Custom_Contact_Insurer_Name => "Insurer Name" ;
	protected static string Custom_Contact_Introduced_At => "Introduced At" ;
	protected static string Custom_Contact_Introduced_By_ContactId => "Introduced By ContactId" ;
	protected static string Custom_Contact_LawyerCode => "LawyerCode" ;
	protected static string Custom_Contact_Newsletter => "Newsletter" ;
	protected static string Custom_Contact_Occ_Code => "Occ Code" ;
	protected static string Custom_Contact_Occupation_Sector => "Occupation Sector" ;
	protected static string Custom_Contact_Packet_Number => "Packet Number" ;
	protected static string Custom_Contact_Packet_Updated_At => "Packet Updated At" ;
	protected static string Custom_Contact_Parent => "Parent" ;
	protected static string Custom_Contact_ParentContactId => "ParentContactId" ;
	protected static string Custom_Contact_PoA_Location => "PoA Location" ;
	protected static string Custom_Contact_PoA_Updated_At => "PoA Updated At" ;
	protected static string Custom_Contact_Relation => "Relation" ;
	protected static string Custom_Contact_Spouse_DoB => "Spouse DoB" ;
	protected static string Custom_Contact_Spouse_Interests => "Spouse Interests" ;
	protected static string Custom_Contact_Spouse_Occupation => "Spouse Occupation" ;
	protected static string Custom_Contact_Spouse_Poa_Date => "Spouse Poa Date" ;
	protected static string Custom_Contact_Spouse_TaxNumber => "Spouse TaxNumber" ;
	protected static string Custom_Contact_Will_Location => "Will Location" ;
	protected static string Custom_Contact_Will_Updated_At => "Will Updated At" ;
	/// <summary>
	/// The Custom_Court_* labels are fixed names for court-related custom fields.
	/// </summary>
	protected static string Custom_Court_Appeal_No => "Appeal No" ;
	protected static string Custom_Court_Claim_Amount => "Claim Amount" ;
	protected static string Custom_Court_CourtName => "CourtName" ;
	protected static string Custom_Court_Dx => "Dx" ;
	protected static string Custom_Court_Email => "Email" ;
	protected static string Custom_Court_Facsimile => "Facsimile" ;
	protected static string Custom_Court_Firm_Id => "Firm Id" ;
	protected static string Custom_Court_List => "List" ;
	protected static string Custom_Court_Order_Date => "Order Date" ;
	protected static string Custom_Court_Originating_App => "Originating App" ;
	protected static string Custom_Court_Phone => "Phone" ;
	protected static string Custom_Court_Postcode => "Postcode" ;
	protected static string Custom_Court_Registry => "Registry" ;
	protected static string Custom_Court_Street => "Street" ;
	protected static string Custom_Court_Suburb => "Suburb" ;
	protected static string Custom_Court_Type => "Type" ;
	protected static string Custom_Court_Year => "Year" ;
	/// <summary>
	/// The Custom_Matter_* labels are fixed names for matter custom fields.
	/// </summary>
	protected static string Custom_Matter_ArchiveCode => "ArchiveCode" ;
	protected static string Custom_Matter_ContactId_Billing => "ContactId Billing" ;
	protected static string Custom_Matter_CostAgreeAmount => "CostAgreeAmount" ;
	protected static string Custom_Matter_CostAgreeDate => "CostAgreeDate" ;
	protected static string Custom_Matter_CostAgreeSigned => "CostAgreeSigned" ;
	protected static string Custom_Matter_Date_LastActive => "Date LastActive" ;
	protected static string Custom_Matter_IsPrivate => "IsPrivate" ;
	protected static string Custom_Matter_MatterContact_FirstName => "MatterContact FirstName" ;
	protected static string Custom_Matter_MatterContact_LastName => "MatterContact LastName" ;
	protected static string Custom_Matter_MatterContact_Title => "MatterContact Title" ;
	protected static string Custom_Matter_UDFDefaultName => "U.D.F. Default Name" ;
	/// <summary>
	/// BankAccountAgent compares a bank account's BankType text against this value to decide
	/// whether the account is a trust account.
	/// </summary>
	protected static string GLTrustBankAccountType => "Trust Account";
}
