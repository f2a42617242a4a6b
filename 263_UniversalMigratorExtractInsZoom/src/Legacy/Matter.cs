using System.Runtime.CompilerServices;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.InsZoom.Legacy;

/// <summary>
/// Represents a legacy matter record with case information and dates in the InsZoom database.
/// </summary>
/// <remarks>
/// This record captures details about legal matters (cases) including reference codes, descriptions,
/// responsible attorneys, and various custom dates related to immigration case processing.
/// </remarks>
internal record Matter : LegacyBase<string>
{
	/// <summary>
	/// Gets the contact identifier associated with this matter.
	/// </summary>
	/// <value>The unique identifier of the contact (client) who owns this matter.</value>
	public required string Contact_Id { get; init; }

	/// <summary>
	/// Gets the matter stage identifier.
	/// </summary>
	/// <value>The identifier representing the current stage of the matter workflow, or an empty string if no stage is assigned.</value>
	public required string MatterStageId { get; init; }

	/// <summary>
	/// Gets the office identifier.
	/// </summary>
	/// <value>The identifier of the office where this matter is being handled, or an empty string if no office is assigned.</value>
	public required string Office { get; init; }

	/// <summary>
	/// Gets the reference code for this matter.
	/// </summary>
	/// <value>The unique reference code assigned to this matter for identification purposes.</value>
	public required string ReferenceCode { get; init; }

	/// <summary>
	/// Gets the description of this matter.
	/// </summary>
	/// <value>The textual description providing details about this matter.</value>
	public required string Description { get; init; }

	/// <summary>
	/// Gets the date when this matter was opened.
	/// </summary>
	/// <value>The date when the matter was first opened, or <see langword="null"/> if the date is not available.</value>
	public required DateOnly? Date_Opened { get; init; }

	/// <summary>
	/// Gets the date when this matter was deleted.
	/// </summary>
	/// <value>The date when the matter was deleted, or <see langword="null"/> if the matter has not been deleted.</value>
	public required DateOnly? Date_Deleted { get; init; }

	/// <summary>
	/// Gets a value indicating whether this matter is currently active.
	/// </summary>
	/// <value><c>true</c> if the matter is active; otherwise, <c>false</c>.</value>
	public required bool IsActive { get; init; }

	/// <summary>
	/// Gets the identifier of the responsible attorney for this matter.
	/// </summary>
	/// <value>The unique identifier of the attorney responsible for this matter, or an empty string if no attorney is assigned.</value>
	public required string Responsible_Attorney_Id { get; init; }

	/// <summary>
	/// Gets the identifier of the originating attorney for this matter.
	/// </summary>
	/// <value>The unique identifier of the attorney who originated this matter, or an empty string if no originating attorney is recorded.</value>
	public required string Originating_Attorney_Id { get; init; }

	/// <summary>
	/// Gets the first general note attached to this matter.
	/// </summary>
	/// <value>The text of the first note, or an empty string if no note is present.</value>
	public required string Note_1 { get; init; }

	/// <summary>
	/// Gets the second general note attached to this matter.
	/// </summary>
	/// <value>The text of the second note, or an empty string if no note is present.</value>
	public required string Note_2 { get; init; }

	/// <summary>
	/// Gets the custom matter approval date.
	/// </summary>
	/// <value>The date when the matter was approved, or <see langword="null"/> if the matter has not been approved.</value>
	public required DateOnly? Custom_Matter_Approval_Date { get; init; }

	/// <summary>
	/// Gets the custom matter consular interview date.
	/// </summary>
	/// <value>The date of the consular interview for this matter, or <see langword="null"/> if no interview has been scheduled or conducted.</value>
	public required DateOnly? Custom_Matter_Consular_Interview_Date { get; init; }

	/// <summary>
	/// Gets the custom matter denial date.
	/// </summary>
	/// <value>The date when the matter was denied, or <see langword="null"/> if the matter has not been denied.</value>
	public required DateOnly? Custom_Matter_Denial_Date { get; init; }

	/// <summary>
	/// Gets the custom matter denied date.
	/// </summary>
	/// <value>The date when the matter was formally denied, or <see langword="null"/> if the matter has not been denied.</value>
	public required DateOnly? Custom_Matter_Denied_Date { get; init; }

	/// <summary>
	/// Gets the custom matter filing instructions date.
	/// </summary>
	/// <value>The date when filing instructions were provided, or <see langword="null"/> if no instructions have been issued.</value>
	public required DateOnly? Custom_Matter_Filing_Ins_Date { get; init; }

	/// <summary>
	/// Gets the custom matter form expiration date.
	/// </summary>
	/// <value>The date when the form expires, or <see langword="null"/> if no expiration date is set.</value>
	public required DateOnly? Custom_Matter_Form_Exp_Date { get; init; }

	/// <summary>
	/// Gets the custom matter LCA (Labor Condition Application) assignment date.
	/// </summary>
	/// <value>The date when the LCA was assigned, or <see langword="null"/> if the LCA has not been assigned.</value>
	public required DateOnly? Custom_Matter_Lca_Assign_Date { get; init; }

	/// <summary>
	/// Gets the custom matter LCA effective until date.
	/// </summary>
	/// <value>The date until which the LCA is effective, or <see langword="null"/> if no expiration date is set.</value>
	public required DateOnly? Custom_Matter_Lca_Effective_Till { get; init; }

	/// <summary>
	/// Gets the custom matter open class approval date.
	/// </summary>
	/// <value>The date when the open class approval was received, or <see langword="null"/> if approval has not been obtained.</value>
	public required DateOnly? Custom_Matter_Open_Class_Approval_Date { get; init; }

	/// <summary>
	/// Gets the custom matter petition approval date.
	/// </summary>
	/// <value>The date when the petition was approved, or <see langword="null"/> if the petition has not been approved.</value>
	public required DateOnly? Custom_Matter_Petition_ApprovalDate { get; init; }

	/// <summary>
	/// Gets the custom matter petition form expiration date.
	/// </summary>
	/// <value>The date when the petition form expires, or <see langword="null"/> if no expiration date is set.</value>
	public required DateOnly? Custom_Matter_Petition_Form_Exp_Date { get; init; }

	/// <summary>
	/// Gets the custom matter petition valid from date.
	/// </summary>
	/// <value>The start date of the petition's validity period, or <see langword="null"/> if no start date is set.</value>
	public required DateOnly? Custom_Matter_Petition_Valid_Date_From { get; init; }

	/// <summary>
	/// Gets the custom matter petition valid until date.
	/// </summary>
	/// <value>The end date of the petition's validity period, or <see langword="null"/> if no end date is set.</value>
	public required DateOnly? Custom_Matter_Petition_Valid_Date_Till { get; init; }

	/// <summary>
	/// Gets the custom matter primary date.
	/// </summary>
	/// <value>The primary date for this matter, or <see langword="null"/> if no primary date is set.</value>
	public required DateOnly? Custom_Matter_Primary_Date { get; init; }

	/// <summary>
	/// Gets the custom matter receipt arrival/received date.
	/// </summary>
	/// <value>The date when the matter's receipt was received, or <see langword="null"/> if no receipt has been received.</value>
	public required DateOnly? Custom_Matter_Receipt_Aoorival_Received_Date { get; init; }

	/// <summary>
	/// Gets the custom matter receipt notice date.
	/// </summary>
	/// <value>The date when the receipt notice was issued, or <see langword="null"/> if no notice has been issued.</value>
	public required DateOnly? Custom_Matter_Receipt_Notice_Date { get; init; }

	/// <summary>
	/// Gets the custom matter withdrawal date.
	/// </summary>
	/// <value>The date when the matter was withdrawn, or <see langword="null"/> if the matter has not been withdrawn.</value>
	public required DateOnly? Custom_Matter_Withdrawn_Date { get; init; }

	/// <summary>
	/// Gets the custom matter receipt status code.
	/// </summary>
	/// <value>A numeric code representing the current status of the matter's receipt.</value>
	public required long? Custom_Matter_Receipt_Status { get; init; }

	/// <summary>
	/// Gets the identifier of the person who serves as the sponsor for this matter.
	/// </summary>
	/// <value>The unique identifier of the person sponsoring this matter, or an empty string if no sponsor is assigned.</value>
	public required string Custom_Matter_Person_Sponsor_Id { get; init; }

	/// <summary>
	/// Gets the identifier of the company that serves as the sponsor for this matter.
	/// </summary>
	/// <value>The unique identifier of the company sponsoring this matter, or an empty string if no company sponsor is assigned.</value>
	public required string Custom_Matter_Sponsor_CompanyId { get; init; }

	/// <summary>
	/// Gets the consular case number for this matter.
	/// </summary>
	/// <value>The consular case number assigned by the consulate, or an empty string if no consular number has been assigned.</value>
	public required string Custom_Matter_Consular_Number { get; init; }

	/// <summary>
	/// Gets the file number for this matter.
	/// </summary>
	/// <value>The internal file number used to identify this matter, or an empty string if no file number has been assigned.</value>
	public required string Custom_Matter_File_Number { get; init; }

	/// <summary>
	/// Gets the petition type for this matter.
	/// </summary>
	/// <value>The type of petition associated with this matter, or an empty string if no petition type is specified.</value>
	public required string Custom_Matter_PetitionType { get; init; }

	/// <summary>
	/// Returns a debugger display builder for this matter.
	/// </summary>
	/// <param name="Builder">The display builder to extend with debugger information.</param>
	/// <returns>A display builder with matter-specific debugging information including contact ID, reference code, and description.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.ReferenceCode, this.Description)
			.Postfix.AddExpression(this.Contact_Id);

	/// <summary>
	/// Parses a matter from a data reader context.
	/// </summary>
	/// <param name="Context">The data reader parser context containing the matter data.</param>
	/// <returns>A new <see cref="Matter"/> instance with all properties populated from the data reader.</returns>
	private static Matter Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.Id(nameof(Matter)),
			IsActive = Context.TryParseBool(nameof(IsActive)),
			Contact_Id = Context.ContactId(nameof(InsZoom.Legacy.Contact) + '_' + nameof(Contact.Id)),
			MatterStageId = Context.TryParseString(nameof(MatterStageId), true),
			Office = Context.TryParseString(nameof(Office), true),
			ReferenceCode = Context.TryParseString(nameof(ReferenceCode), true),
			Description = Context.TryParseString(nameof(Description), true),
			Date_Opened = Context.TryParseDateOnly(nameof(Date_Opened)).OldIsNull(),
			Date_Deleted = Context.TryParseDateOnly(nameof(Date_Deleted)).OldIsNull(),
			Responsible_Attorney_Id = Context.TryParseString(nameof(Responsible_Attorney_Id), true),
			Originating_Attorney_Id = Context.TryParseString(nameof(Originating_Attorney_Id), true),
			Note_1 = Context.TryParseString(nameof(Note_1), true),
			Note_2 = Context.TryParseString(nameof(Note_2), true),
			Custom_Matter_PetitionType = Context.TryParseString(nameof(Custom_Matter_PetitionType), true),
			Custom_Matter_Petition_Valid_Date_From = Context.TryParseDateOnly(nameof(Custom_Matter_Petition_Valid_Date_From)).OldIsNull(),
			Custom_Matter_Petition_Valid_Date_Till = Context.TryParseDateOnly(nameof(Custom_Matter_Petition_Valid_Date_Till)).OldIsNull(),
			Custom_Matter_Open_Class_Approval_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Open_Class_Approval_Date)).OldIsNull(),
			Custom_Matter_Consular_Number = Context.TryParseString(nameof(Custom_Matter_Consular_Number), true),
			Custom_Matter_Receipt_Notice_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Receipt_Notice_Date)).OldIsNull(),
			Custom_Matter_Sponsor_CompanyId = Context.TryParseString(nameof(Custom_Matter_Sponsor_CompanyId), true),
			Custom_Matter_Receipt_Status = Context.TryParseLong(nameof(Custom_Matter_Receipt_Status)),
			Custom_Matter_Petition_Form_Exp_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Petition_Form_Exp_Date)).OldIsNull(),
			Custom_Matter_Form_Exp_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Form_Exp_Date)).OldIsNull(),
			Custom_Matter_File_Number = Context.TryParseString(nameof(Custom_Matter_File_Number), true),
			Custom_Matter_Primary_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Primary_Date)).OldIsNull(),
			Custom_Matter_Petition_ApprovalDate = Context.TryParseDateOnly(nameof(Custom_Matter_Petition_ApprovalDate)).OldIsNull(),
			Custom_Matter_Approval_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Approval_Date)).OldIsNull(),
			Custom_Matter_Filing_Ins_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Filing_Ins_Date)).OldIsNull(),
			Custom_Matter_Denied_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Denied_Date)).OldIsNull(),
			Custom_Matter_Withdrawn_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Withdrawn_Date)).OldIsNull(),
			Custom_Matter_Lca_Assign_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Lca_Assign_Date)).OldIsNull(),
			Custom_Matter_Lca_Effective_Till = Context.TryParseDateOnly(nameof(Custom_Matter_Lca_Effective_Till)).OldIsNull(),
			Custom_Matter_Person_Sponsor_Id = Context.TryParseString(nameof(Custom_Matter_Person_Sponsor_Id), true),
			Custom_Matter_Receipt_Aoorival_Received_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Receipt_Aoorival_Received_Date)).OldIsNull(),
			Custom_Matter_Denial_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Denial_Date)).OldIsNull(),
			Custom_Matter_Consular_Interview_Date = Context.TryParseDateOnly(nameof(Custom_Matter_Consular_Interview_Date)).OldIsNull(),
			Created_At = Context.Created_At(),
			Created_By = Context.Created_By(),
			Updated_At = Context.Updated_At(),
			Updated_By = Context.Updated_By(),
		};

	/// <summary>
	/// Asynchronously enumerates all matters from a legacy data source.
	/// </summary>
	/// <param name="ConnectionString">The connection string to the database.</param>
	/// <param name="ConnectionType">The type of database connection to use.</param>
	/// <param name="Token">The cancellation token.</param>
	/// <returns>An async enumerable collection of <see cref="Matter"/> instances.</returns>
	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, @"SELECT	
		IdMatter,
		IsActive,
		IdContact,
		IdMatterStage,
		Offices,
		ReferenceCode,
		Description,
		DateOpened,
		DateDeleted,
		AttorneyResponsible,
		AttorneyOriginating,
		Note_1,
		Note_2,
		Custom_Matter_PetitionType,
		Custom_Matter_PetitionValidDateFrom,
		Custom_Matter_PetitionValidDateTill,
		Custom_Matter_OpenClassApprovalDate,
		Custom_Matter_ConsularNumber,
		Custom_Matter_ReceiptNoticeDate,
		Custom_Matter_SponsorCompanyId,
		Custom_Matter_ReceiptStatus,
		Custom_Matter_PetitionFormExpDate,
		Custom_Matter_FormExpDate,
		Custom_Matter_FileNumber,
		Custom_Matter_PrimaryDate,
		Custom_Matter_PetitionApprovalDate,
		Custom_Matter_ApprovalDate,
		Custom_Matter_FilingInsDate,
		Custom_Matter_DeniedDate,
		Custom_Matter_WithdrawnDate,
		Custom_Matter_LcaAssignDate,
		Custom_Matter_LcaEffectiveTill, 
		Custom_Matter_PersonSponsorId,
		Custom_Matter_RecieptAOOArrivalReceivedDate,
		Custom_Matter_DenialDate,
		Custom_Matter_ConsularInterviewDate,
		CreatedAt AS Created_At,
		CreatedBy AS Created_By,
		UpdatedAt AS Updated_At,
		UpdatedBy AS Updated_By
FROM		[dbo].[Matters];", Token);
}
