using System.Text;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	/// <summary>
	/// One contact row from the contact table, keyed by a long id carried in the LegacyRecord base.
	/// Each bool stands for a char(1) Y/N column, and each nullable string comes from a nullable
	/// nvarchar column.
	/// </summary>
	internal record Contact
		: LegacyRecord<long>
	{
		/// <summary>
		/// Original field name: Note_ID
		/// <br/>Original field type: decimal
		/// </summary>
		public required long? Note_Id { get; init; }

		/// <summary>
		/// Original field name: is_person
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsPerson { get; init; }

		/// <summary>
		/// Original field name: first_name
		/// <br/>Original field type: nvarchar(25)
		/// </summary>
		public required string? FirstName { get; init; }

		/// <summary>
		/// Original field name: middle_name
		/// <br/>Original field type: nvarchar(25)
		/// </summary>
		public required string? MiddleName { get; init; }

		/// <summary>
		/// Original field name: last_name
		/// <br/>Original field type: nvarchar(40)
		/// </summary>
		public required string? LastName { get; init; }

		/// <summary>
		/// Original field name: full_name
		/// <br/>Original field type: nvarchar(40)
		/// </summary>
		public required string? FullName { get; init; }

		/// <summary>
		/// Original field name: email
		/// <br/>Original field type: nvarchar(60)
		/// </summary>
		public required string? Email { get; init; }

		/// <summary>
		/// Original field name: status
		/// <br/>Original field type: char(10)
		/// </summary>
		public required bool IsActive { get; init; }

		/// <summary>
		/// Original field name: is_client
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsClient { get; init; }

		/// <summary>
		/// Original field name: is_client_cont
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsClient_Cont { get; init; }

		/// <summary>
		/// Original field name: is_employee
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsEmployee { get; init; }

		/// <summary>
		/// Original field name: is_vendor
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsVendor { get; init; }

		/// <summary>
		/// Original field name: is_vendor_cont
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsVendor_Cont { get; init; }

		/// <summary>
		/// Original field name: is_payee
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsPayee { get; init; }

		/// <summary>
		/// Original field name: is_payor
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsPayor { get; init; }

		/// <summary>
		/// Original field name: is_bank
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsBank { get; init; }

		/// <summary>
		/// Original field name: is_judge
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsJudge { get; init; }

		/// <summary>
		/// Original field name: is_acct_firm
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsAcct_Firm { get; init; }

		/// <summary>
		/// Original field name: is_insurance
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsInsurance { get; init; }

		/// <summary>
		/// Original field name: is_law_firm
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsLaw_Firm { get; init; }

		/// <summary>
		/// Original field name: is_mailing
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsMailing { get; init; }

		/// <summary>
		/// Original field name: is_party
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsParty { get; init; }

		/// <summary>
		/// Original field name: is_rolodex
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsRolodex { get; init; }

		/// <summary>
		/// Original field name: is_affiliation
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsAffiliation { get; init; }

		/// <summary>
		/// Original field name: is_competition
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsCompetition { get; init; }

		/// <summary>
		/// Original field name: is_acquisition
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsAcquisition { get; init; }

		/// <summary>
		/// Original field name: is_clnt_refer
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsClnt_Refer { get; init; }

		/// <summary>
		/// Original field name: is_matt_refer
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsMatt_Refer { get; init; }

		/// <summary>
		/// Original field name: is_witness
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsWitness { get; init; }

		/// <summary>
		/// Original field name: is_expert
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsExpert { get; init; }

		/// <summary>
		/// Original field name: is_policy
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsPolicy { get; init; }

		/// <summary>
		/// Original field name: is_name_link
		/// <br/>Original field type: char(1)
		/// </summary>
		public required bool IsName_Link { get; init; }

		/// <summary>
		/// Original field name: internet_addr
		/// <br/>Original field type: nvarchar(60)
		/// </summary>
		public required string? Internet_Addr { get; init; }

		/// <summary>
		/// Original field name: internet_addr_person
		/// <br/>Original field type: nvarchar(60)
		/// </summary>
		public required string? Internet_Addr_Person { get; init; }

		/// <summary>
		/// Original field name: internet_addr_other
		/// <br/>Original field type: nvarchar(60)
		/// </summary>
		public required string? Internet_Addr_Other { get; init; }

		/// <summary>
		/// Original field name: email_org
		/// <br/>Original field type: nvarchar(60)
		/// </summary>
		public required string? Email_Org { get; init; }

		/// <summary>
		/// Original field name: email_other
		/// <br/>Original field type: nvarchar(60)
		/// </summary>
		public required string? Email_Other { get; init; }

		/// <summary>
		/// Original field name: pref_comm_method
		/// <br/>Original field type: nvarchar(30)
		/// </summary>
		public required string? Pref_Comm_Method { get; init; }

		/// <summary>
		/// Original field name: updated_at
		/// <br/>Original field type: datetime
		/// </summary>
		public required DateTime? Updated_At { get; init; }

		/// <summary>
		/// The debugger view extends the base display with FullName as data and Email as a postfix,
		/// so contacts can be told apart in watch windows without expanding them.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(FullName).Postfix.Add(Email);

		/// <summary>
		/// Builds one record per data row, finding each column by its name rather than by
		/// position. IsPerson is true only when the text equals "Y" exactly, so "y" or "Y " would
		/// read as false. The true passed to the text and string readers is the same flag used for
		/// every nullable name and address column.
		/// </summary>
		private static Contact Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.TryParseLong("contact_id"),
			// The query selects no is_person (its contact_type is not plainly that flag): read only where the result has it.
			IsPerson = Context.ColumnNames.Contains("is_person") && Context.TryParseText("is_person", true).Equals("Y"),
			Note_Id = Context.TryParseLong("Note_ID").ZeroIsNull(),
			Email = Context.TryParseString("internet_addr", true),
			FirstName = Context.TryParseString("first_name", true),
			MiddleName = Context.TryParseString("middle_name", true),
			LastName = Context.TryParseString("last_name", true),
			FullName = Context.TryParseString("full_name", true),
			IsActive = Context.IsNotInactive("status"),
			IsClient = Context.TryParseBoolYN("is_client"),
			IsEmployee = Context.TryParseBoolYN("is_employee"),
			IsVendor = Context.TryParseBoolYN("is_vendor"),
			IsPayee = Context.TryParseBoolYN("is_payee"),
			IsPayor = Context.TryParseBoolYN("is_payor"),
			IsBank = Context.TryParseBoolYN("is_bank"),
			IsJudge = Context.TryParseBoolYN("is_judge"),
			IsAcct_Firm = Context.TryParseBoolYN("is_acct_firm"),
			IsInsurance = Context.TryParseBoolYN("is_insurance"),
			IsLaw_Firm = Context.TryParseBoolYN("is_law_firm"),
			IsMailing = Context.TryParseBoolYN("is_mailing"),
			IsParty = Context.TryParseBoolYN("is_party"),
			IsRolodex = Context.TryParseBoolYN("is_rolodex"),
			IsAffiliation = Context.TryParseBoolYN("is_affiliation"),
			IsCompetition = Context.TryParseBoolYN("is_competition"),
			IsAcquisition = Context.TryParseBoolYN("is_acquisition"),
			IsClient_Cont = Context.TryParseBoolYN("is_client_cont"),
			IsClnt_Refer = Context.TryParseBoolYN("is_clnt_refer"),
			IsMatt_Refer = Context.TryParseBoolYN("is_matt_refer"),
			IsWitness = Context.TryParseBoolYN("is_witness"),
			IsExpert = Context.TryParseBoolYN("is_expert"),
			IsPolicy = Context.TryParseBoolYN("is_policy"),
			IsName_Link = Context.TryParseBoolYN("is_name_link"),
			IsVendor_Cont = Context.TryParseBoolYN("is_vendor_cont"),
			Internet_Addr = Context.TryParseString("internet_addr", true),
			Email_Org = Context.TryParseString("email_org", true),
			Email_Other = Context.TryParseString("email_other", true),
			Internet_Addr_Person = Context.TryParseString("internet_addr_person", true),
			Internet_Addr_Other = Context.TryParseString("internet_addr_other", true),
			Pref_Comm_Method = Context.TryParseString("pref_comm_method", true),
			Updated_At = Context.Last_Modified("updated_at")
		};

		/// <summary>
		/// Lists the giving <see cref="Contact"/> records in the database that contains the giving <paramref name="ConnectionString"/> at <paramref name="ConnectionType"/>.
		/// </summary>
		/// <param name="ConnectionString">The connection string to use for the database.</param>
		/// <param name="ConnectionType">The type of database used by the giving <paramref name="ConnectionString"/>.</param>
		/// <param name="Token">The cancellation token, if any</param>
		/// <returns>A <see cref="IAsyncEnumerable{T}"/> of <see cref="Contact"/> records that were parsed from the database.</returns>
		public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Every column that Parser looks up by name must stay in this list for the reader to
			// find it. The list can be reordered freely because Parser never reads by position.
			// Columns the parser never names are still fetched but go unused.
			string SQL = "SELECT contact_id,contact_type,Note_ID,internet_addr,last_name,first_name,middle_name,full_name,status,is_client,is_employee,is_vendor,is_payee,is_payor,is_bank,is_judge,is_acct_firm,is_insurance,is_law_firm,is_mailing,is_party,is_rolodex,is_affiliation,is_competition,is_acquisition,is_client_cont,is_clnt_refer,is_matt_refer,is_witness,is_expert,is_policy,is_name_link,is_vendor_cont,internet_addr_org,internet_addr_other,internet_addr_person,email_org,email_other,pref_comm_method,n_suffix,n_prefix,NAME_TYPE_CATEGORY,entity_cd,office_cd,print_job_salutation_flg,salutation,opts_to_receive_prtnshp_mtg,rarslt_addt,rarslt_aradrid,rarslt_cccode,rarslt_cmpname,rarslt_duplicate_ind,rarslt_effdt,rarslt_endt,tr_comply_dt,updated_at,UpdateCounter,referral_source,last_update_date,user_defined0,user_defined1,user_defined2,user_defined3,user_defined4,user_defined5,contact_cmpname FROM dbo.[contact]";
			// The connection string, connection type, parser and cancellation token are handed on
			// unchanged. Records come back as an async stream, one Contact per row that the query
			// returns.
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
		}

		/// <inheritdoc/>
		public override string ToString()
		{
			// Produces the same "Contact { Name = value, ... }" shape as the record's built-in
			// ToString, listing the base members first and then this type's fields.
			StringBuilder builder = new();

			builder.Append(nameof(Contact));
			builder.Append(" { ");
			// The space goes in only when members were printed. An empty member list therefore
			// renders as "Contact { }" rather than with a doubled space.
			if (PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');

			return builder.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers(StringBuilder builder)
		{
			// A separator follows the base members only when the base reports that it printed
			// something. This avoids a leading comma when the base has nothing to show.
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append("Note_Id");
			builder.Append(" = ");
			// Null values append nothing, so a missing field shows as "Note_Id = " with no text
			// after the equals sign.
			builder.Append(Note_Id);
			builder.Append(", ");
			builder.Append("IsPerson");
			builder.Append(" = ");
			builder.Append(IsPerson);
			builder.Append(", ");
			builder.Append("FirstName");
			builder.Append(" = ");
			builder.Append(FirstName);
			builder.Append(", ");
			builder.Append("MiddleName");
			builder.Append(" = ");
			builder.Append(MiddleName);
			builder.Append(", ");
			builder.Append("LastName");
			builder.Append(" = ");
			builder.Append(LastName);
			builder.Append(", ");
			builder.Append("FullName");
			builder.Append(" = ");
			builder.Append(FullName);
			builder.Append(", ");
			builder.Append("Email");
			builder.Append(" = ");
			builder.Append(Email);
			builder.Append(", ");
			builder.Append("IsActive");
			builder.Append(" = ");
			builder.Append(IsActive);
			builder.Append(", ");
			builder.Append("IsClient");
			builder.Append(" = ");
			builder.Append(IsClient);
			builder.Append(", ");
			builder.Append("IsClient_Cont");
			builder.Append(" = ");
			builder.Append(IsClient_Cont);
			builder.Append(", ");
			builder.Append("IsEmployee");
			builder.Append(" = ");
			builder.Append(IsEmployee);
			builder.Append(", ");
			builder.Append("IsVendor");
			builder.Append(" = ");
			builder.Append(IsVendor);
			builder.Append(", ");
			builder.Append("IsVendor_Cont");
			builder.Append(" = ");
			builder.Append(IsVendor_Cont);
			builder.Append(", ");
			builder.Append("IsPayee");
			builder.Append(" = ");
			builder.Append(IsPayee);
			builder.Append(", ");
			builder.Append("IsPayor");
			builder.Append(" = ");
			builder.Append(IsPayor);
			builder.Append(", ");
			builder.Append("IsBank");
			builder.Append(" = ");
			builder.Append(IsBank);
			builder.Append(", ");
			builder.Append("IsJudge");
			builder.Append(" = ");
			builder.Append(IsJudge);
			builder.Append(", ");
			builder.Append("IsAcct_Firm");
			builder.Append(" = ");
			builder.Append(IsAcct_Firm);
			builder.Append(", ");
			builder.Append("IsInsurance");
			builder.Append(" = ");
			builder.Append(IsInsurance);
			builder.Append(", ");
			builder.Append("IsLaw_Firm");
			builder.Append(" = ");
			builder.Append(IsLaw_Firm);
			builder.Append(", ");
			builder.Append("IsMailing");
			builder.Append(" = ");
			builder.Append(IsMailing);
			builder.Append(", ");
			builder.Append("IsParty");
			builder.Append(" = ");
			builder.Append(IsParty);
			builder.Append(", ");
			builder.Append("IsRolodex");
			builder.Append(" = ");
			builder.Append(IsRolodex);
			builder.Append(", ");
			builder.Append("IsAffiliation");
			builder.Append(" = ");
			builder.Append(IsAffiliation);
			builder.Append(", ");
			builder.Append("IsCompetition");
			builder.Append(" = ");
			builder.Append(IsCompetition);
			builder.Append(", ");
			builder.Append("IsAcquisition");
			builder.Append(" = ");
			builder.Append(IsAcquisition);
			builder.Append(", ");
			builder.Append("IsClnt_Refer");
			builder.Append(" = ");
			builder.Append(IsClnt_Refer);
			builder.Append(", ");
			builder.Append("IsMatt_Refer");
			builder.Append(" = ");
			builder.Append(IsMatt_Refer);
			builder.Append(", ");
			builder.Append("IsWitness");
			builder.Append(" = ");
			builder.Append(IsWitness);
			builder.Append(", ");
			builder.Append("IsExpert");
			builder.Append(" = ");
			builder.Append(IsExpert);
			builder.Append(", ");
			builder.Append("IsPolicy");
			builder.Append(" = ");
			builder.Append(IsPolicy);
			builder.Append(", ");
			builder.Append("IsName_Link");
			builder.Append(" = ");
			builder.Append(IsName_Link);
			builder.Append(", ");
			builder.Append("Internet_Addr");
			builder.Append(" = ");
			builder.Append(Internet_Addr);
			builder.Append(", ");
			builder.Append("Internet_Addr_Person");
			builder.Append(" = ");
			builder.Append(Internet_Addr_Person);
			builder.Append(", ");
			builder.Append("Internet_Addr_Other");
			builder.Append(" = ");
			builder.Append(Internet_Addr_Other);
			builder.Append(", ");
			builder.Append("Email_Org");
			builder.Append(" = ");
			builder.Append(Email_Org);
			builder.Append(", ");
			builder.Append("Email_Other");
			builder.Append(" = ");
			builder.Append(Email_Other);
			builder.Append(", ");
			builder.Append("Pref_Comm_Method");
			builder.Append(" = ");
			builder.Append(Pref_Comm_Method);
			builder.Append(", ");
			builder.Append("Updated_At");
			builder.Append(" = ");
			// No separator follows the last field, which keeps the closing brace tidy. Any new
			// field must go before this one, or a trailing comma must be moved.
			builder.Append(Updated_At);

			// Returns true unconditionally because this type always writes its own members.
			// ToString uses that result to place the trailing space before the closing brace.
			return true;
		}

		/// <inheritdoc/>
		public override int GetHashCode()
		{
			// The hash starts from the base record's hash, then folds in every field in
			// declaration order with the multiplier -1521134295. Overflow wraps rather than throws
			// under the default unchecked context. Any property added to the record must be added
			// here and to Equals together, or two records that compare equal could hash
			// differently.
			int hash = base.GetHashCode();
			hash = hash * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(Note_Id);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsPerson);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FirstName);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(MiddleName);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(LastName);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(FullName);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Email);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsActive);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsClient);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsClient_Cont);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsEmployee);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsVendor);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsVendor_Cont);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsPayee);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsPayor);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsBank);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsJudge);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsAcct_Firm);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsInsurance);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsLaw_Firm);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsMailing);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsParty);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsRolodex);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsAffiliation);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsCompetition);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsAcquisition);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsClnt_Refer);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsMatt_Refer);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsWitness);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsExpert);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsPolicy);
			hash = hash * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(IsName_Link);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Internet_Addr);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Internet_Addr_Person);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Internet_Addr_Other);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Email_Org);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Email_Other);
			hash = hash * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Pref_Comm_Method);
			hash = hash * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Updated_At);
			return hash;
		}

		/// <inheritdoc/>
		public virtual bool Equals(Contact? other) => ReferenceEquals(this, other)
			|| base.Equals(other) // Base Type
			&& EqualityComparer<long?>.Default.Equals(Note_Id, other.Note_Id)
			&& EqualityComparer<bool>.Default.Equals(IsPerson, other.IsPerson)
			&& EqualityComparer<string?>.Default.Equals(FirstName, other.FirstName)
			&& EqualityComparer<string?>.Default.Equals(MiddleName, other.MiddleName)
			&& EqualityComparer<string?>.Default.Equals(LastName, other.LastName)
			&& EqualityComparer<string?>.Default.Equals(FullName, other.FullName)
			&& EqualityComparer<string?>.Default.Equals(Email, other.Email)
			&& EqualityComparer<bool>.Default.Equals(IsActive, other.IsActive)
			&& EqualityComparer<bool>.Default.Equals(IsClient, other.IsClient)
			&& EqualityComparer<bool>.Default.Equals(IsClient_Cont, other.IsClient_Cont)
			&& EqualityComparer<bool>.Default.Equals(IsEmployee, other.IsEmployee)
			&& EqualityComparer<bool>.Default.Equals(IsVendor, other.IsVendor)
			&& EqualityComparer<bool>.Default.Equals(IsVendor_Cont, other.IsVendor_Cont)
			&& EqualityComparer<bool>.Default.Equals(IsPayee, other.IsPayee)
			&& EqualityComparer<bool>.Default.Equals(IsPayor, other.IsPayor)
			&& EqualityComparer<bool>.Default.Equals(IsBank, other.IsBank)
			&& EqualityComparer<bool>.Default.Equals(IsJudge, other.IsJudge)
			&& EqualityComparer<bool>.Default.Equals(IsAcct_Firm, other.IsAcct_Firm)
			&& EqualityComparer<bool>.Default.Equals(IsInsurance, other.IsInsurance)
			&& EqualityComparer<bool>.Default.Equals(IsLaw_Firm, other.IsLaw_Firm)
			&& EqualityComparer<bool>.Default.Equals(IsMailing, other.IsMailing)
			&& EqualityComparer<bool>.Default.Equals(IsParty, other.IsParty)
			&& EqualityComparer<bool>.Default.Equals(IsRolodex, other.IsRolodex)
			&& EqualityComparer<bool>.Default.Equals(IsAffiliation, other.IsAffiliation)
			&& EqualityComparer<bool>.Default.Equals(IsCompetition, other.IsCompetition)
			&& EqualityComparer<bool>.Default.Equals(IsAcquisition, other.IsAcquisition)
			&& EqualityComparer<bool>.Default.Equals(IsClnt_Refer, other.IsClnt_Refer)
			&& EqualityComparer<bool>.Default.Equals(IsMatt_Refer, other.IsMatt_Refer)
			&& EqualityComparer<bool>.Default.Equals(IsWitness, other.IsWitness)
			&& EqualityComparer<bool>.Default.Equals(IsExpert, other.IsExpert)
			&& EqualityComparer<bool>.Default.Equals(IsPolicy, other.IsPolicy)
			&& EqualityComparer<bool>.Default.Equals(IsName_Link, other.IsName_Link)
			&& EqualityComparer<string?>.Default.Equals(Internet_Addr, other.Internet_Addr)
			&& EqualityComparer<string?>.Default.Equals(Internet_Addr_Person, other.Internet_Addr_Person)
			&& EqualityComparer<string?>.Default.Equals(Internet_Addr_Other, other.Internet_Addr_Other)
			&& EqualityComparer<string?>.Default.Equals(Email_Org, other.Email_Org)
			&& EqualityComparer<string?>.Default.Equals(Email_Other, other.Email_Other)
			&& EqualityComparer<string?>.Default.Equals(Pref_Comm_Method, other.Pref_Comm_Method)
			&& EqualityComparer<DateTime?>.Default.Equals(Updated_At, other.Updated_At)
		;

		/// <inheritdoc/>
		protected override Type EqualityContract => typeof(Contact);

		/// <inheritdoc/>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected Contact(Contact original)
			: base(original)
		{
			// Copy constructor behind the with expression. SetsRequiredMembers lets it skip the
			// required-member check, so every property must be copied here by hand. A property
			// left out would be silently dropped from copies.
			Note_Id = original.Note_Id;
			IsPerson = original.IsPerson;
			FirstName = original.FirstName;
			MiddleName = original.MiddleName;
			LastName = original.LastName;
			FullName = original.FullName;
			Email = original.Email;
			IsActive = original.IsActive;
			IsClient = original.IsClient;
			IsClient_Cont = original.IsClient_Cont;
			IsEmployee = original.IsEmployee;
			IsVendor = original.IsVendor;
			IsVendor_Cont = original.IsVendor_Cont;
			IsPayee = original.IsPayee;
			IsPayor = original.IsPayor;
			IsBank = original.IsBank;
			IsJudge = original.IsJudge;
			IsAcct_Firm = original.IsAcct_Firm;
			IsInsurance = original.IsInsurance;
			IsLaw_Firm = original.IsLaw_Firm;
			IsMailing = original.IsMailing;
			IsParty = original.IsParty;
			IsRolodex = original.IsRolodex;
			IsAffiliation = original.IsAffiliation;
			IsCompetition = original.IsCompetition;
			IsAcquisition = original.IsAcquisition;
			IsClnt_Refer = original.IsClnt_Refer;
			IsMatt_Refer = original.IsMatt_Refer;
			IsWitness = original.IsWitness;
			IsExpert = original.IsExpert;
			IsPolicy = original.IsPolicy;
			IsName_Link = original.IsName_Link;
			Internet_Addr = original.Internet_Addr;
			Internet_Addr_Person = original.Internet_Addr_Person;
			Internet_Addr_Other = original.Internet_Addr_Other;
			Email_Org = original.Email_Org;
			Email_Other = original.Email_Other;
			Pref_Comm_Method = original.Pref_Comm_Method;
			Updated_At = original.Updated_At;
		}

		/// <summary>
		/// Parameterless constructor that the object initializer in Parser relies on. The required
		/// modifiers still force every property to be set there.
		/// </summary>
		public Contact()
		{
		}
	}
}
