/*
 * Reads every row of the legacy matter table with one fixed SELECT and turns each row into an
 * immutable Matter record. ListAsync passes the connection details, the private Parser delegate
 * and the statement to LegacyParser.ListAsync, and passes the resulting async sequence through
 * WhereIdIsNotDefaultAsync. Parser reads columns by name from a DataReaderParserContext, so each
 * name it asks for must match a column or alias in the SELECT list. RecordID feeds both Id and
 * ReferenceCode. Most fields get typed properties, and the full row is also kept as Raw_Content.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// The record derives from LegacyBase&lt;string&gt;, so Id is a string. Every property here is
/// required, so the object initializer in Parser must set all of them; adding a required property
/// without setting it there stops the build. Properties are init-only, so records cannot change
/// after parsing.
/// </summary>
internal record Matter : LegacyBase<string>
{
  public required string ReferenceCode { get; init; }
  public required MatterStatus Status { get; init; }
  /// <summary>
  /// StatusChangeDate is read with TryParseLong and stored as that raw number, not converted into a
  /// date like Date_Opened or Updated_At. Any date meaning must be derived later. StageDate and
  /// Custom_Matter_SettlementDate follow the same pattern.
  /// </summary>
  public required long StatusDate { get; init; }
  public required long PracticeArea_Id { get; init; }
  /// <summary>
  /// Filled from MatterDateOpened through TryParseCustomDate. The result is nullable, so a row can
  /// leave the opening date empty.
  /// </summary>
  public required DateOnly? Date_Opened { get; init; }
  /// <summary>
  /// The nullable ids Judge_Id, ResponsibleAttorney_Id and Custom_Matter_Court_id are the only
  /// longs that Parser passes through DefaultIsNull(0). The other id fields, PracticeArea_Id and
  /// Stage_Id, keep the plain long from TryParseLong.
  /// </summary>
  public required long? Judge_Id { get; init; }
  public required long? ResponsibleAttorney_Id { get; init; }
  public required long Stage_Id { get; init; }
  public required long StageDate { get; init; }
  /// <summary>
  /// Filled from the Matter column, not from the Description column that the SELECT also returns.
  /// </summary>
  public required string Description { get; init; }
  /// <summary>
  /// The three Note_ properties come from Custom_Re2, Custom_Captpl and Custom_Captdef. Note_Re2 is
  /// one of the two values shown in the debugger display.
  /// </summary>
  public required string Note_Re2 { get; init; }
  public required string Note_Captpl { get; init; }
  public required string Note_Captdef { get; init; }
  /// <summary>
  /// Filled from ModifyDate through the same TryParseCustomDate call used for Date_Opened.
  /// </summary>
  public required DateOnly? Updated_At { get; init; }
  /// <summary>
  /// This property and the two after it come from Custom_Gender, Custom_Gender_A and
  /// Custom_Gender_D. They are stored as strings and are not resolved to any other record here.
  /// </summary>
  public required string Custom_Matter_GenderReferenceCode { get; init; }
  public required string Custom_Matter_Gender_A_ReferenceCode { get; init; }
  public required string Custom_Matter_Gender_D_ReferenceCode { get; init; }
  /// <summary>
  /// Parser fills this from the base Priority column, not from Custom_Priority, even though the
  /// SELECT returns both.
  /// </summary>
  public required long Custom_Matter_Priority { get; init; }
  public required string Custom_Matter_Index { get; init; }
  public required string Custom_Matter_Cal { get; init; }
  public required string Custom_Matter_Filenum { get; init; }
  public required long? Custom_Matter_Court_id { get; init; }
  public required long Custom_Matter_EstimatedMatterValue { get; init; }
  public required long Custom_Matter_SettlementDate { get; init; }
  /// <summary>
  /// This is the only decimal on the record. It is read with TryParseDecimal from
  /// Custom_MatterSettlementAmount. The other money-like values, estimated value and
  /// ValueHigh/ValueLow, are read as long.
  /// </summary>
  public required decimal Custom_Matter_SettlementAmount { get; init; }
  public required long Custom_Matter_ValueHigh { get; init; }
  public required long Custom_Matter_ValueLow { get; init; }
  public required string Custom_Matter_RetainerNumber { get; init; }
  public required string Custom_Matter_CaseType { get; init; }
  /// <summary>
  /// Read as a long from Custom_GovernmentEntity and kept as a number rather than a bool.
  /// </summary>
  public required long Custom_Matter_IsGovernment { get; init; }
  /// <summary>
  /// This is the only property built from two columns. TryParseCustomDateTime receives
  /// Custom_AccidentDate and Custom_AccidentTime together, and the result is nullable.
  /// </summary>
  public required DateTime? Custom_Matter_AccidentDate { get; init; }
  public required string Custom_Matter_Accident_Address { get; init; }
  public required string Custom_Matter_Accident_CityState { get; init; }
  public required string Custom_Matter_Address { get; init; }
  public required string Custom_Matter_Ssn { get; init; }
  public required string Custom_Matter_Harm { get; init; }
  public required string Custom_Matter_Named { get; init; }
  /// <summary>
  /// Extends the base debugger display, which holds what LegacyBase adds, by appending Description
  /// and then Note_Re2 to its Data list. It returns the same builder so callers can keep chaining.
  /// </summary>
  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    => base.GetDebuggerDisplayBuilder(Builder)
      .Data.Add(
      [
        this.Description,
        this.Note_Re2
      ]);
  /// <summary>
  /// Maps one reader row into a Matter. Every string column is read with Require: true, while the
  /// long, decimal and date columns are read without it. Status goes through MatterStatuses.Parse,
  /// so the numeric MatterstatusID becomes a MatterStatus value here rather than later. Raw_Content
  /// takes TryParseAllValues, so columns that no typed property uses are still carried along.
  /// </summary>
  private static Matter Parser(DataReaderParserContext Context)
  {
    // RecordID is read once into a local because it feeds two properties. For example, a row with
    // RecordID "A1" yields Id = "A1" and ReferenceCode = "A1".
    string Id = Context.TryParseString("RecordID", Require: true);
    return new()
    {
      Id = Id,
      ReferenceCode = Id,
      Description = Context.TryParseString("Matter", Require: true),
      Status = MatterStatuses.Parse(Context.TryParseLong("MatterstatusID")),
      StatusDate = Context.TryParseLong("StatusChangeDate"),
      PracticeArea_Id = Context.TryParseLong("PracticeareaID"),
      Updated_At = Context.TryParseCustomDate("ModifyDate"),
      Stage_Id = Context.TryParseLong("MatterstageID"),
      StageDate = Context.TryParseLong("StageDate"),
      Date_Opened = Context.TryParseCustomDate("MatterDateOpened"),
      Judge_Id = Context.TryParseLong("FK_JudgeID").DefaultIsNull(0),
      ResponsibleAttorney_Id = Context.TryParseLong("FK_ResponsableAttorneyID").DefaultIsNull(0),
      Custom_Matter_GenderReferenceCode = Context.TryParseString("Custom_Gender", Require: true),
      Custom_Matter_Gender_A_ReferenceCode = Context.TryParseString("Custom_Gender_A", Require: true),
      Custom_Matter_Gender_D_ReferenceCode = Context.TryParseString("Custom_Gender_D", Require: true),
      Custom_Matter_SettlementDate = Context.TryParseLong("Custom_SettlementDate"),
      Custom_Matter_SettlementAmount = Context.TryParseDecimal("Custom_MatterSettlementAmount"),
      Custom_Matter_RetainerNumber = Context.TryParseString("Custom_RetainerNumber", Require: true),
      Custom_Matter_ValueHigh = Context.TryParseLong("Custom_ValueHigh"),
      Custom_Matter_ValueLow = Context.TryParseLong("Custom_ValueLow"),
      Custom_Matter_CaseType = Context.TryParseString("Custom_CaseType", Require: true),
      Custom_Matter_Accident_Address = Context.TryParseString("Custom_Accident_Address", Require: true),
      Custom_Matter_Accident_CityState = Context.TryParseString("Custom_Accident_CityState", Require: true),
      Custom_Matter_AccidentDate = Context.TryParseCustomDateTime("Custom_AccidentDate", "Custom_AccidentTime"),
      Custom_Matter_Cal = Context.TryParseString("Custom_Cal", Require: true),
      Custom_Matter_Named = Context.TryParseString("Custom_Named", Require: true),
      Custom_Matter_Harm = Context.TryParseString("Custom_Harm", Require: true),
      Custom_Matter_IsGovernment = Context.TryParseLong("Custom_GovernmentEntity"),
      Custom_Matter_Priority = Context.TryParseLong("Priority"),
      Custom_Matter_Court_id = Context.TryParseLong("Custom_Court_id").DefaultIsNull(0),
      Custom_Matter_EstimatedMatterValue = Context.TryParseLong("Custom_MatterEstimatedValue"),
      Custom_Matter_Filenum = Context.TryParseString("Custom_Filenum", Require: true),
      Custom_Matter_Index = Context.TryParseString("Custom_Index", Require: true),
      Custom_Matter_Address = Context.TryParseString("Custom_MatterAddress", Require: true),
      Custom_Matter_Ssn = Context.TryParseString("Custom_SSN", Require: true),
      Note_Re2 = Context.TryParseString("Custom_Re2", Require: true),
      Note_Captdef = Context.TryParseString("Custom_Captdef", Require: true),
      Note_Captpl = Context.TryParseString("Custom_Captpl", Require: true),
      Raw_Content = Context.TryParseAllValues()
    };
  }
  /// <summary>
  /// Returns the matters as an IAsyncEnumerable, with Token defaulting to none. ConnectionType is
  /// passed through unchanged, and the same SELECT text is sent whatever the connection type.
  /// </summary>
  public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
  {
    // The query aliases Custom_FactFindingDeadline, Custom_PreHearingDeadline and
    // Custom_FinalWitnessList to Custom_Date186 to Custom_Date188, so those values reach the
    // reader under the alias names only. The parser reads Custom_Cal (and the settlement amount as
    // Custom_MatterSettlementAmount), so renaming or dropping it changes what Custom_Matter_Cal
    // receives. Every column in the list also lands in Raw_Content, so adding or
    // removing one changes that payload even when no typed property reads it.
    string SelectStatement = @"SELECT m._Custom_Blobfieldname14, m._Custom_Blobfieldname20, m._Custom_Blobfieldname27, m._Custom_Blobfieldname35, m._Custom_Blobfieldname36, m._Custom_Blobfieldname37, m._Custom_Blobfieldname38, m._Custom_Blobfieldname39, m._Custom_Blobfieldname40, m._Custom_Blobfieldname50, m._Custom_Blobfieldname52, m._Custom_Blobfieldname53, m._Custom_Blobfieldname54, m._Custom_Blobfieldname55, m._Custom_Blobfieldname56, m._Custom_Blobfieldname57, m.Account, m.Matter, m.MatterstatusID, m.StatusChangeDate, m.PracticeareaID, m.MatterdescID, m.MatterDateOpened, m.OpenDateDayportion, m.FK_JudgeID, m.FK_ResponsableAttorneyID, m.MatterstageID, m.StageDate, m.MatterstagedescID, m.EndDate, m.Reference, m.SafekeepingSlipAttorTrustAcctID, m.Priority, m.Number_1099_Settlement, m.Diary1, m.Diary2, m.Diary3, m.MatterCount, m.Description, m.InstructionDate, m.ModifyDate, m.DiaryStatus, m.DiaryPer, m.MatterConflictCheckTypeID, m.Field1, m.Field2, m.Field3, m.Field4, m.Field5, m.TemplateAttrFlag, m.ConflictCheckExcludeFlag, m.MatterSecureFlag, m.InactiveSetBy_EmployeeID, m.InactiveReason, m.InactiveDateSet, m.FlatFeeAmountCurMonth, m.FlatFeeAmountNextMonth, m.MatterSecureLevelReadID, m.MatterSecureLevelWriteID, m.FlatFeeAllPostedCurMonth, m.FlatFeeAllPostedNextMonth, m.FlatFeeAmountLastMonth, m.MatterApprovedFlag, m.ApprovedAndTransferred, m.MatterClosedLegal3rdApprovalFlag, m.MatterTrackID, m.MatterTrackSubID, m.MatterClassID, m.MatterPlanDate, m.MatterPlanFQDate, m.MatterPlanID, m.InitialConferenceDate, m.CMCDate, m.FQCMCFlag, m.JuryDemandFlag, m.JuryDemandDate, m.DayCount, m.DaysUntilTrial, m.AllowTrustWithdFlag, m.MatterWaiveTrustAccountReq, m.MatterExpPeriod_Y, m.MatterExpPeriod_Q, m.MatterExpPeriod_M, m.ActionOnLicense, m.TrackingTrialLikely, m.TrackingCaseEvaluation, m.TrackingImpact, m.Billable, m.Custom_Blobfieldname14, m.Custom_Vlookup17, m.Custom_Blobfieldname20, m.Custom_Vlookup24, m.Custom_Blobfieldname27, m.Custom_Vlookup32, m.Custom_Blobfieldname35, m.Custom_Blobfieldname36, m.Custom_Blobfieldname37, m.Custom_Blobfieldname38, m.Custom_Blobfieldname39, m.Custom_Blobfieldname40, m.Custom_Date41, m.Custom_Date42, m.Custom_Index, m.Custom_Vlookup47, m.Custom_Date48, m.Custom_Blobfieldname50, m.Custom_Vlookup51, m.Custom_Blobfieldname52, m.Custom_Blobfieldname53, m.Custom_Blobfieldname54, m.Custom_Blobfieldname55, m.Custom_Blobfieldname56, m.Custom_Blobfieldname57, m.Custom_Cal, m.Custom_Filenum, m.PermitNumberCombine, m.Custom_TimekeeperStartDate, m.Custom_Matter, m.Custom_MatterAddress, m.Custom_Printdefault, m.Custom_Printdefault2, m.Custom_PreviousVal1, m.Custom_PreviousVal2, m.Custom_FamilyCaseNumber, m.Custom_FamilyCaseOtherCaseManagerName, m.Custom_FamilyCaseOtherCaseManagerEmail, m.Custom_FamilyCaseOtherCaseManagerPhone, m.Custom_FamilyCaseOtherCaseManagerFax, m.Custom_FamilyCaseOtherAttorneyFullName, m.Custom_FamilyCaseOtherAttorneyEmail, m.Custom_FamilyCaseOtherAttorneyPhone, m.Custom_FamilyCaseOtherAttorneyFax, m.Custom_FamilyCaseReferenceDate, m.Custom_FamilyHearingReferralDate, m.Custom_FamilyHearingOfficer, m.Custom_FamilyHearingReferral, m.Custom_FamilyCaseCorrespondenceIn, m.Custom_FamilyCaseCorrespondenceOut, m.Custom_FamilyCaseNoticeCourtDate, m.Custom_FamilyCaseCourtDate, m.Custom_FamilyCaseNoticeCarrier, m.Custom_TrafficTicketsInfractions, m.Custom_TrafficIssueDate, m.Custom_TrafficCourtDate, m.Custom_TrafficFees, m.Custom_NoticeOfAppealRecd, m.Custom_NoticeOfAppealNextHearingDat, m.Custom_IssueDate, m.Custom_TrialCourtDate, m.Custom_TrialCourtDept, m.Custom_WritTermPayable, m.Custom_BondPremium, m.Custom_BondCost, m.Custom_BondPrincipal, m.Custom_BondAmount, m.Custom_BondIssuingInsurance, m.Custom_BondRetention, m.Custom_BondType, m.Custom_QCaseNumber, m.Custom_QCaseName, m.Custom_QApprovedDate, m.Custom_Qtribunal, m.Custom_Date1, m.Custom_Date2, m.Custom_Date3, m.Custom_RetainerNumber, m.Custom_Priority, m.Custom_Number3, m.Custom_Number4_1, m.Custom_MatterSettlementAmount, m.Custom_Vlookup108, m.Custom_Vlookup2, m.Custom_Vlookup3, m.Custom_EstimatedCost, m.Custom_Number4, m.Custom_V, m.Custom_ValueLow, m.Custom_ValueHigh, m.Custom_CaseType, m.Custom_SSN, m.Custom_MonthlyPayment, m.Custom_Vlookup128, m.Custom_GovernmentEntity, m.Custom_Date5, m.Custom_Date6, m.Custom_Gender, m.Custom_Gender_A, m.Custom_Gender_D, m.Custom_Accident_Address, m.Custom_Accident_CityState, m.Custom_AccidentDate, m.Custom_AccidentTime, m.Custom_Captdef, m.Custom_Captpl, m.Custom_Agency, m.Custom_Agency_Ref, m.Custom_Harm, m.Custom_IdGov, m.Custom_Injury, m.Custom_InjuryData, m.Custom_Named, m.Custom_Opponent, m.Custom_SettlementDate, m.Custom_SettlementReason, m.Custom_Court_id, m.Custom_ErrorsOmissions, m.custom_GorP, m.Custom_BreachOfContract, m.Custom_MatterEffectiveDate, m.Custom_CoreFirmCounsel, m.Custom_DIF, m.Custom_DefenseCounsel, m.Custom_DefenseOpening, m.Custom_DefenseResolution, m.Custom_Headnote, m.Custom_MatterMRDate, m.Custom_MattersHandledBefore, m.Custom_PlaintiffCounsel, m.Custom_PracticeAreaOpening, m.Custom_PracticeAreaResolution, m.Custom_PreviousRoleInMatter, m.Custom_PreviousRoleInMatterDate, m.Custom_PreviousRoleInMatterSt, m.Custom_Re2, m.Custom_RoleInTheMatter, m.Custom_RoleInTheMatterDate, m.Custom_RoleInTheMatterState, m.Custom_Session, m.Custom_SubstantialCompletion, m.Custom_SupportForNDA, m.Custom_DecisionToAppealDate, m.xflag, m.New1099ManagerVersion, m.Custom_MatterEstimatedValue, m.DateTickled, m.Custom_Zip8, m.Custom_Zip9, m.SendDiaryFlag, m.Custom_QIdNumber, m.Custom_QProceedingType, m.Custom_QFileDate, m.Custom_ESC_EmailSubFolder, m.Custom_Vlookup436, m.Custom_Vlookup445, m.Custom_Vlookup448, m.Custom_Vlookup459, m.Custom_Vlookup465, m.Custom_WCA_Manifestation_Date, m.Custom_Vlookup464, m.Custom_Vlookup455, m.Custom_CaseManagementStatus, m.Custom_Date134, m.Custom_Date136, m.Custom_Source, m.Custom_Vlookup138, m.Custom_Vlookup140, m.Custom_Date142, m.Custom_Vlookup144, m.Custom_Vlookup145, m.Custom_Vlookup146, m.Custom_FamilyCaseState, m.Custom_Vlookup148, m.Custom_Vlookup163, m.Custom_Vlookup164, m.Custom_Number167, m.Custom_Vlookup169, m.Custom_Number170, m.Custom_Vlookup171, m.Custom_Date172, m.Custom_Vlookup173, m.Custom_JudgeName, m.Custom_Date175, m.Custom_Date176, m.Custom_Date177, m.Custom_Date178, m.Custom_Date179, m.Custom_Date181, m.Custom_Date182, m.Custom_Date183, m.Custom_Vlookup184, m.Custom_FactFindingDeadline AS Custom_Date186, m.Custom_PreHearingDeadline AS Custom_Date187, m.Custom_FinalWitnessList AS Custom_Date188, m.Custom_Vlookup189, m.Custom_Date559, m.Custom_Date562, m.Custom_Date563, m.Custom_Date566, m.Custom_Date569, m.Custom_Date589, m.Custom_Date611, m.Custom_Date621, m.Custom_Date640, m.Custom_Date642, m.Custom_Date659, m.Custom_Date693, m.Custom_Vlookup496, m.Custom_Vlookup510, m.Custom_Number544, m.Custom_Number596, m.Custom_Date598, m.Custom_Number600, m.Custom_Vlookup601, m.Custom_Number608, m.Custom_Number610, m.Custom_Number618, m.Custom_Number620, m.Custom_Number635, m.Custom_Number637, m.Custom_Number656, m.Custom_Number674, m.Custom_Number684, m.Custom_Number685, m.Custom_Number691, m.Custom_Vlookup680, m.Custom_Date38_1, m.Custom_Date38_2, m.Custom_Date38_3, m.Custom_Accident_Number, m.Custom_ESC_FirmFileNumber, m.Custom_ESC_FirmMatterNum, m.Custom_Vlookup61, m.Custom_Vlookup65, m.Custom_Vlookup66, m.Custom_Vlookup74, m.Custom_MatterDeadline, m.Custom_Vlookup86, m.Custom_Vlookup636, m.Custom_Vlookup651, m.Custom_Vlookup683, m.Custom_EthicsHoldExpDate, m.pending_cd, m.accrue_cd, m.merge_cd, m.merge_reason, m.overwrite_indic, m.custom_Auto_blocker, m.custom_MDL_Number, m.Custom_USDistrict, m.Custom_FLSA_Start_Date, m.Custom_UPL, m.Custom_Vlookup555, m.Custom_InactivityDays, m.Custom_Vlookup17_Vlookup, m.Custom_Vlookup24_Vlookup, m.Custom_Vlookup32_Vlookup, m.TrackingAlternativeDispute, m.TrackingMedIneligible, m.TrackingReadiness, m.Custom_Vlookup447, m.U86, m.U66, m.U67, m.U69, m.U80, m.U81, m.U107, m.U192, m.U234, m.MatterPlanID_Migrated, m.U268, m.U159, m.U426, m.U380, m.U290, m.U290_Big, m.FamilyMatter, m.U59, m.U91, m.U91_email, m.U539, m.U309, m.ClosePartialFlag, m.FirstRelatedMatter, m.FirstRelatedMatterTerminal, m.MatterPartitionRawIdent, m.MatterPartitionRawKey, m.MatterPartitionDefIdent, m.MatterPartitionDefKey, m.MatterTreeFlag, m.FirmRoleGroupFamilyRoot, m.Effectivity, m.Created, m.Modified, m.Timestamp, m.CreatedTimeZone, m.ModifiedTimeZone, m.CreatedOffset, m.ModifiedOffset, m.CreatedOSUser, m.ModifiedOSUser, m.CreatedContext, m.ModifiedContext, m.CreatedContextVersion, m.ModifiedContextVersion, m.Deleted, m.DeletedTimeZone, m.DeletedOffset, m.DeletedOSUser, m.DeletedContext, m.DeletedContextVersion, m.DocumentServerWorkspaceId, m.DocumentServerMatterId, m.RecordID FROM matter m;";
    // LegacyParser.ListAsync receives Parser as the row mapper together with the statement. The
    // resulting sequence is then passed through WhereIdIsNotDefaultAsync before it is returned, so
    // callers get the filtered sequence, not the raw parsed one.
    return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectStatement, Token).WhereIdIsNotDefaultAsync();
  }
}
