/*
 * Holds one set of values read from or written to JSON as an immutable record, with each value in
 * a private readonly field that carries the JSON property name and a public property with an init
 * accessor that exposes it. ToString and PrintMembers build a readable dump in which every name is
 * passed through Ofuscate before it is appended. GetHashCode and Equals both start with the
 * JsonBase<long> result and then walk the fields in declaration order, so two instances match only
 * when the base part and every field agree. The protected copy constructor copies the same fields
 * for with expressions, and the empty public constructor lets callers build an instance with an
 * object initializer.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Data;

namespace UniversalMigrator.Connectivity.TimeSolv
{
  
  /// <summary>
  /// Each override below calls the JsonBase&lt;long&gt; version first (base.PrintMembers,
  /// base.GetHashCode, base.Equals, base(original)), so whatever the base record holds takes part
  /// in printing, hashing, equality and copying ahead of the fields declared here. A field added to
  /// this record must be added to PrintMembers, GetHashCode, Equals and the copy constructor by
  /// hand, or it will be left out of that behavior.
  /// </summary>
  public record ProjectJson : JsonBase<long>
  {

    /// <summary>
    /// Every value in this record uses the same pair: the private field carries JsonPropertyName
    /// and JsonInclude, so the JSON name is bound to the field and not to the public property. The
    /// field is readonly, so once construction or an init accessor has run, the value cannot
    /// change.
    /// </summary>
    [JsonPropertyName("additionalEmailAddresses")]
    [JsonInclude]
    private readonly string _additionalEmailAddresses;
    /// <summary>
    /// JsonIgnore on the property keeps the serializer from treating it as a second member beside
    /// the field, so the value appears once, under the field's JSON name.
    /// </summary>
    [JsonIgnore]
    public string AdditionalEmailAddresses
    {
      get => _additionalEmailAddresses;
      // An init accessor can run only in an object initializer or a with expression, so each value
      // is fixed after the instance is built. For example, p with { ClientCategory = "X" } first
      // copies every field through the copy constructor and then runs this accessor on the new
      // instance.
      init => _additionalEmailAddresses = value;
    }

    [JsonPropertyName("clientCategory")]
    [JsonInclude]
    private readonly string _clientCategory;
    [JsonIgnore]
    public string ClientCategory
    {
      get => _clientCategory;
      init => _clientCategory = value;
    }

    /// <summary>
    /// A long field that is never assigned stays 0, so a ClientCategoryId of 0 looks the same
    /// whether the value was 0 or was never set.
    /// </summary>
    [JsonPropertyName("clientCategoryID")]
    [JsonInclude]
    private readonly long _clientCategoryId;
    [JsonIgnore]
    public long ClientCategoryId
    {
      get => _clientCategoryId;
      init => _clientCategoryId = value;
    }

    [JsonPropertyName("clientSubCategory")]
    [JsonInclude]
    private readonly string _clientSubCategory;
    [JsonIgnore]
    public string ClientSubCategory
    {
      get => _clientSubCategory;
      init => _clientSubCategory = value;
    }

    [JsonPropertyName("clientSubCategoryID")]
    [JsonInclude]
    private readonly long _clientSubCategoryId;
    [JsonIgnore]
    public long ClientSubCategoryId
    {
      get => _clientSubCategoryId;
      init => _clientSubCategoryId = value;
    }

    /// <summary>
    /// ClientId is a long, while ProjectId further down is a string. Code that compares the two IDs
    /// must convert one of them first.
    /// </summary>
    [JsonPropertyName("clientId")]
    [JsonInclude]
    private readonly long _clientId;
    [JsonIgnore]
    public long ClientId
    {
      get => _clientId;
      init => _clientId = value;
    }

    /// <summary>
    /// A DateTime field that is never assigned holds DateTime.MinValue. DateTime equality and
    /// hashing look only at the ticks and ignore Kind, so a Utc value and a Local value with the
    /// same ticks count as equal here.
    /// </summary>
    [JsonPropertyName("closedDate")]
    [JsonInclude]
    private readonly DateTime _closedDate;
    [JsonIgnore]
    public DateTime ClosedDate
    {
      get => _closedDate;
      init => _closedDate = value;
    }

    /// <summary>
    /// Decimal values are compared by number and not by scale, so 5.0m and 5.00m are equal and hash
    /// alike. They still print differently, as "5.0" and "5.00", in PrintMembers.
    /// </summary>
    [JsonPropertyName("commissionPercent")]
    [JsonInclude]
    private readonly decimal _commissionPercent;
    [JsonIgnore]
    public decimal CommissionPercent
    {
      get => _commissionPercent;
      init => _commissionPercent = value;
    }

    [JsonPropertyName("estimatedEndDate")]
    [JsonInclude]
    private readonly DateTime _estimatedEndDate;
    [JsonIgnore]
    public DateTime EstimatedEndDate
    {
      get => _estimatedEndDate;
      init => _estimatedEndDate = value;
    }

    [JsonPropertyName("fixedFeeAmount")]
    [JsonInclude]
    private readonly decimal _fixedFeeAmount;
    [JsonIgnore]
    public decimal FixedFeeAmount
    {
      get => _fixedFeeAmount;
      init => _fixedFeeAmount = value;
    }

    /// <summary>
    /// The bool fields default to false when never assigned, and PrintMembers prints them as True
    /// or False.
    /// </summary>
    [JsonPropertyName("hasDefaultAutomail")]
    [JsonInclude]
    private readonly bool _hasDefaultAutomail;
    [JsonIgnore]
    public bool hasDefaultAutomail
    {
      get => _hasDefaultAutomail;
      init => _hasDefaultAutomail = value;
    }

    [JsonPropertyName("hasDefaultEmail")]
    [JsonInclude]
    private readonly bool _hasDefaultEmail;
    [JsonIgnore]
    public bool hasDefaultEmail
    {
      get => _hasDefaultEmail;
      init => _hasDefaultEmail = value;
    }

    /// <summary>
    /// This field uses the JSON name hasDefaultPrint, while the field and property names read
    /// hasDefaultPrlong. To trace this value from the payload to the code, search for the JSON
    /// name.
    /// </summary>
    [JsonPropertyName("hasDefaultPrint")]
    [JsonInclude]
    private readonly bool _hasDefaultPrlong;
    [JsonIgnore]
    public bool hasDefaultPrlong
    {
      get => _hasDefaultPrlong;
      init => _hasDefaultPrlong = value;
    }

    [JsonPropertyName("hasExpenseApproval")]
    [JsonInclude]
    private readonly bool _hasExpenseApproval;
    [JsonIgnore]
    public bool hasExpenseApproval
    {
      get => _hasExpenseApproval;
      init => _hasExpenseApproval = value;
    }

    [JsonPropertyName("hasHoldBilling")]
    [JsonInclude]
    private readonly bool _hasHoldBilling;
    [JsonIgnore]
    public bool hasHoldBilling
    {
      get => _hasHoldBilling;
      init => _hasHoldBilling = value;
    }

    [JsonPropertyName("hasTimeApproval")]
    [JsonInclude]
    private readonly bool _hasTimeApproval;
    [JsonIgnore]
    public bool hasTimeApproval
    {
      get => _hasTimeApproval;
      init => _hasTimeApproval = value;
    }

    [JsonPropertyName("hasWorkSolvItemRequired")]
    [JsonInclude]
    private readonly bool _hasWorkSolvItemRequired;
    [JsonIgnore]
    public bool hasWorkSolvItemRequired
    {
      get => _hasWorkSolvItemRequired;
      init => _hasWorkSolvItemRequired = value;
    }

    [JsonPropertyName("hasWorkSolvTaskAssignments")]
    [JsonInclude]
    private readonly bool _hasWorkSolvTaskAssignments;
    [JsonIgnore]
    public bool hasWorkSolvTaskAssignments
    {
      get => _hasWorkSolvTaskAssignments;
      init => _hasWorkSolvTaskAssignments = value;
    }

    [JsonPropertyName("invoiceAccountGroup")]
    [JsonInclude]
    private readonly string _invoiceAccountGroup;
    [JsonIgnore]
    public string InvoiceAccountGroup
    {
      get => _invoiceAccountGroup;
      init => _invoiceAccountGroup = value;
    }

    [JsonPropertyName("invoiceAccountGroupID")]
    [JsonInclude]
    private readonly long _invoiceAccountGroupId;
    [JsonIgnore]
    public long InvoiceAccountGroupId
    {
      get => _invoiceAccountGroupId;
      init => _invoiceAccountGroupId = value;
    }

    [JsonPropertyName("isActive")]
    [JsonInclude]
    private readonly bool _isActive;
    [JsonIgnore]
    public bool IsActive
    {
      get => _isActive;
      init => _isActive = value;
    }

    [JsonPropertyName("isBillable")]
    [JsonInclude]
    private readonly bool _isBillable;
    [JsonIgnore]
    public bool isBillable
    {
      get => _isBillable;
      init => _isBillable = value;
    }

    [JsonPropertyName("isConsolidated")]
    [JsonInclude]
    private readonly bool _isConsolidated;
    [JsonIgnore]
    public bool isConsolidated
    {
      get => _isConsolidated;
      init => _isConsolidated = value;
    }

    /// <summary>
    /// JsonPropertyName gives the exact JSON name "lEDESProjectID", with that mix of upper and
    /// lower case, which differs from the spelling of the C# members.
    /// </summary>
    [JsonPropertyName("lEDESProjectID")]
    [JsonInclude]
    private readonly string _ledesProjectId;
    [JsonIgnore]
    public string LEDESProjectID
    {
      get => _ledesProjectId;
      init => _ledesProjectId = value;
    }

    [JsonPropertyName("openDate")]
    [JsonInclude]
    private readonly DateTime _openDate;
    [JsonIgnore]
    public DateTime OpenDate
    {
      get => _openDate;
      init => _openDate = value;
    }

    [JsonPropertyName("originatingTimeKeeper")]
    [JsonInclude]
    private readonly string _originatingTimeKeeper;
    [JsonIgnore]
    public string OriginatingTimeKeeper
    {
      get => _originatingTimeKeeper;
      init => _originatingTimeKeeper = value;
    }

    [JsonPropertyName("originatingTimeKeeperID")]
    [JsonInclude]
    private readonly long _originatingTimeKeeperId;
    [JsonIgnore]
    public long OriginatingTimeKeeperId
    {
      get => _originatingTimeKeeperId;
      init => _originatingTimeKeeperId = value;
    }

    [JsonPropertyName("originatingCommissionPercent")]
    [JsonInclude]
    private readonly decimal _originatingCommissionPercent;
    [JsonIgnore]
    public decimal OriginatingCommissionPercent
    {
      get => _originatingCommissionPercent;
      init => _originatingCommissionPercent = value;
    }

    [JsonPropertyName("paymentAccountGroup")]
    [JsonInclude]
    private readonly string _paymentAccountGroup;
    [JsonIgnore]
    public string PaymentAccountGroup
    {
      get => _paymentAccountGroup;
      init => _paymentAccountGroup = value;
    }

    [JsonPropertyName("paymentAccountGroupID")]
    [JsonInclude]
    private readonly long _paymentAccountGroupId;
    [JsonIgnore]
    public long PaymentAccountGroupId
    {
      get => _paymentAccountGroupId;
      init => _paymentAccountGroupId = value;
    }

    [JsonPropertyName("paymentTerm")]
    [JsonInclude]
    private readonly string _paymentTerm;
    [JsonIgnore]
    public string PaymentTerm
    {
      get => _paymentTerm;
      init => _paymentTerm = value;
    }

    [JsonPropertyName("paymentTermDescription")]
    [JsonInclude]
    private readonly string _paymentTermDescription;
    [JsonIgnore]
    public string PaymentTermDescription
    {
      get => _paymentTermDescription;
      init => _paymentTermDescription = value;
    }

    [JsonPropertyName("projectBillingEvent")]
    [JsonInclude]
    private readonly string _projectBillingEvent;
    [JsonIgnore]
    public string ProjectBillingEvent
    {
      get => _projectBillingEvent;
      init => _projectBillingEvent = value;
    }

    [JsonPropertyName("projectBillingType")]
    [JsonInclude]
    private readonly string _projectBillingType;
    [JsonIgnore]
    public string ProjectBillingType
    {
      get => _projectBillingType;
      init => _projectBillingType = value;
    }

    /// <summary>
    /// ProjectId is stored as a string, so equality and hashing compare it as text: "0042" and "42"
    /// are different values.
    /// </summary>
    [JsonPropertyName("projectID")]
    [JsonInclude]
    private readonly string _projectId;
    [JsonIgnore]
    public string ProjectId
    {
      get => _projectId;
      init => _projectId = value;
    }

    [JsonPropertyName("projectName")]
    [JsonInclude]
    private readonly string _projectName;
    [JsonIgnore]
    public string ProjectName
    {
      get => _projectName;
      init => _projectName = value;
    }

    [JsonPropertyName("purchaseOrderNumber")]
    [JsonInclude]
    private readonly string _purchaseOrderNumber;
    [JsonIgnore]
    public string PurchaseOrderNumber
    {
      get => _purchaseOrderNumber;
      init => _purchaseOrderNumber = value;
    }

    [JsonPropertyName("responsibleTimeKeeper")]
    [JsonInclude]
    private readonly string _responsibleTimeKeeper;
    [JsonIgnore]
    public string ResponsibleTimeKeeper
    {
      get => _responsibleTimeKeeper;
      init => _responsibleTimeKeeper = value;
    }

    [JsonPropertyName("responsibleTimeKeeperID")]
    [JsonInclude]
    private readonly long _responsibleTimeKeeperId;
    [JsonIgnore]
    public long ResponsibleTimeKeeperId
    {
      get => _responsibleTimeKeeperId;
      init => _responsibleTimeKeeperId = value;
    }

    /// <summary>
    /// The JSON name is "rate", but the field and property are called GlobalRate. The value is kept
    /// as a string, so it is never parsed as a number here.
    /// </summary>
    [JsonPropertyName("rate")]
    [JsonInclude]
    private readonly string _globalRate;
    [JsonIgnore]
    public string GlobalRate
    {
      get => _globalRate;
      init => _globalRate = value;
    }

    [JsonPropertyName("rateBy")]
    [JsonInclude]
    private readonly string _rateBy;
    [JsonIgnore]
    public string RateBy
    {
      get => _rateBy;
      init => _rateBy = value;
    }

    [JsonPropertyName("startDate")]
    [JsonInclude]
    private readonly DateTime _startDate;
    [JsonIgnore]
    public DateTime StartDate
    {
      get => _startDate;
      init => _startDate = value;
    }

    [JsonPropertyName("subTaskCodeOption")]
    [JsonInclude]
    private readonly string _subTaskCodeOption;
    [JsonIgnore]
    public string SubTaskCodeOption
    {
      get => _subTaskCodeOption;
      init => _subTaskCodeOption = value;
    }

    [JsonPropertyName("taskCodeOption")]
    [JsonInclude]
    private readonly string _taskCodeOption;
    [JsonIgnore]
    public string TaskCodeOption
    {
      get => _taskCodeOption;
      init => _taskCodeOption = value;
    }

    /// <summary>
    /// The result has the form name { members }, where name is what Ofuscate returns for the type
    /// name and members is the text PrintMembers appends. With base members present, the shape is
    /// Name { baseText, AdditionalEmailAddresses = x, ..., TaskCodeOption = y }.
    /// </summary>
    public override string ToString()
    {
      var builder = new System.Text.StringBuilder();
      // The type name goes through Ofuscate, just as each member name does in PrintMembers, so the
      // text shows what Ofuscate returns and not the literal identifier.
      builder.Append(nameof(ProjectJson).Ofuscate());
      builder.Append(" { ");
      // The space before the closing brace depends on what PrintMembers returns. This override
      // always returns true, so the space is always appended.
      if (PrintMembers(builder))
      {
        builder.Append(' ');
      }
      builder.Append('}');
      return builder.ToString();
    }

    /// <summary>
    /// Appends "name = value" for every field of this record in declaration order, with ", "
    /// between entries. The return value tells ToString that something was written.
    /// </summary>
    protected override bool PrintMembers(System.Text.StringBuilder builder)
    {
      // If the base record wrote members of its own, a separator is added first so that its last
      // entry and AdditionalEmailAddresses do not run together. If it wrote nothing, the list
      // starts directly with this record's first field.
      if (base.PrintMembers(builder))
      {
        builder.Append(", ");
      }
      builder.Append(nameof(ProjectJson.AdditionalEmailAddresses).Ofuscate());
      builder.Append(" = ");
      // StringBuilder.Append with a null string appends nothing, so a null string field shows as
      // "Name = ," with nothing between the equals sign and the comma, which looks the same as an
      // empty string.
      builder.Append(AdditionalEmailAddresses);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ClientCategory).Ofuscate());
      builder.Append(" = ");
      builder.Append(ClientCategory);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ClientCategoryId).Ofuscate());
      builder.Append(" = ");
      // Long values are turned into text with ToString() before they are appended, so each number
      // is written in the default format for the current culture.
      builder.Append(ClientCategoryId.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ClientSubCategory).Ofuscate());
      builder.Append(" = ");
      builder.Append(ClientSubCategory);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ClientSubCategoryId).Ofuscate());
      builder.Append(" = ");
      builder.Append(ClientSubCategoryId.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ClientId).Ofuscate());
      builder.Append(" = ");
      builder.Append(ClientId.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ClosedDate).Ofuscate());
      builder.Append(" = ");
      // DateTime.ToString() with no arguments uses the current culture's date and time format, so
      // the same instance can print differently on machines with different regional settings. An
      // unset date shows the culture's form of DateTime.MinValue.
      builder.Append(ClosedDate.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.CommissionPercent).Ofuscate());
      builder.Append(" = ");
      // Decimal.ToString() keeps the stored scale and uses the current culture's decimal
      // separator, so 12.50m may show as "12.50" or as "12,50".
      builder.Append(CommissionPercent.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.EstimatedEndDate).Ofuscate());
      builder.Append(" = ");
      builder.Append(EstimatedEndDate.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.FixedFeeAmount).Ofuscate());
      builder.Append(" = ");
      builder.Append(FixedFeeAmount.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasDefaultAutomail).Ofuscate());
      builder.Append(" = ");
      // Bool.ToString() writes "True" or "False", with a capital first letter.
      builder.Append(hasDefaultAutomail.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasDefaultEmail).Ofuscate());
      builder.Append(" = ");
      builder.Append(hasDefaultEmail.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasDefaultPrlong).Ofuscate());
      builder.Append(" = ");
      builder.Append(hasDefaultPrlong.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasExpenseApproval).Ofuscate());
      builder.Append(" = ");
      builder.Append(hasExpenseApproval.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasHoldBilling).Ofuscate());
      builder.Append(" = ");
      builder.Append(hasHoldBilling.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasTimeApproval).Ofuscate());
      builder.Append(" = ");
      builder.Append(hasTimeApproval.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasWorkSolvItemRequired).Ofuscate());
      builder.Append(" = ");
      builder.Append(hasWorkSolvItemRequired.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.hasWorkSolvTaskAssignments).Ofuscate());
      builder.Append(" = ");
      builder.Append(hasWorkSolvTaskAssignments.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.InvoiceAccountGroup).Ofuscate());
      builder.Append(" = ");
      builder.Append(InvoiceAccountGroup);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.InvoiceAccountGroupId).Ofuscate());
      builder.Append(" = ");
      builder.Append(InvoiceAccountGroupId.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.IsActive).Ofuscate());
      builder.Append(" = ");
      builder.Append(IsActive.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.isBillable).Ofuscate());
      builder.Append(" = ");
      builder.Append(isBillable.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.isConsolidated).Ofuscate());
      builder.Append(" = ");
      builder.Append(isConsolidated.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.LEDESProjectID).Ofuscate());
      builder.Append(" = ");
      builder.Append(LEDESProjectID);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.OpenDate).Ofuscate());
      builder.Append(" = ");
      builder.Append(OpenDate.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.OriginatingTimeKeeper).Ofuscate());
      builder.Append(" = ");
      builder.Append(OriginatingTimeKeeper);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.OriginatingTimeKeeperId).Ofuscate());
      builder.Append(" = ");
      builder.Append(OriginatingTimeKeeperId.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.OriginatingCommissionPercent).Ofuscate());
      builder.Append(" = ");
      builder.Append(OriginatingCommissionPercent.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.PaymentAccountGroup).Ofuscate());
      builder.Append(" = ");
      builder.Append(PaymentAccountGroup);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.PaymentAccountGroupId).Ofuscate());
      builder.Append(" = ");
      builder.Append(PaymentAccountGroupId.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.PaymentTerm).Ofuscate());
      builder.Append(" = ");
      builder.Append(PaymentTerm);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.PaymentTermDescription).Ofuscate());
      builder.Append(" = ");
      builder.Append(PaymentTermDescription);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ProjectBillingEvent).Ofuscate());
      builder.Append(" = ");
      builder.Append(ProjectBillingEvent);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ProjectBillingType).Ofuscate());
      builder.Append(" = ");
      builder.Append(ProjectBillingType);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ProjectId).Ofuscate());
      builder.Append(" = ");
      builder.Append(ProjectId);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ProjectName).Ofuscate());
      builder.Append(" = ");
      builder.Append(ProjectName);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.PurchaseOrderNumber).Ofuscate());
      builder.Append(" = ");
      builder.Append(PurchaseOrderNumber);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ResponsibleTimeKeeper).Ofuscate());
      builder.Append(" = ");
      builder.Append(ResponsibleTimeKeeper);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.ResponsibleTimeKeeperId).Ofuscate());
      builder.Append(" = ");
      builder.Append(ResponsibleTimeKeeperId.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.GlobalRate).Ofuscate());
      builder.Append(" = ");
      builder.Append(GlobalRate);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.RateBy).Ofuscate());
      builder.Append(" = ");
      builder.Append(RateBy);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.StartDate).Ofuscate());
      builder.Append(" = ");
      builder.Append(StartDate.ToString());
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.SubTaskCodeOption).Ofuscate());
      builder.Append(" = ");
      builder.Append(SubTaskCodeOption);
      builder.Append(", ");
      builder.Append(nameof(ProjectJson.TaskCodeOption).Ofuscate());
      builder.Append(" = ");
      // No separator follows the last field. ToString then adds the single space before its
      // closing brace.
      builder.Append(TaskCodeOption);
      // This always returns true, even when the base wrote nothing, because this record's own
      // fields are always printed.
      return true;
    }

    /// <summary>
    /// Starts from the base hash. For each field in declaration order, it multiplies the running
    /// value by the same constant and adds that field's hash, so the field order affects the
    /// result. It covers the same fields, in the same order, as Equals, so instances that compare
    /// equal get equal hashes.
    /// </summary>
    public override int GetHashCode()
    {
      // EqualityComparer<string>.Default returns 0 for a null string, so a null field adds nothing
      // beyond the multiplication step and needs no null check.
      int hashCode = base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_additionalEmailAddresses);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_clientCategory);
      hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_clientCategoryId);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_clientSubCategory);
      hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_clientSubCategoryId);
      hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_clientId);
      // A DateTime is hashed from its ticks alone. A Utc value and a Local value with the same
      // ticks hash alike, which matches how Equals treats them.
      hashCode = hashCode * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(_closedDate);
      // Decimal hashing matches decimal equality, so 1.0m and 1.00m give the same hash, and the
      // hash stays consistent with Equals.
      hashCode = hashCode * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(_commissionPercent);
      hashCode = hashCode * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(_estimatedEndDate);
      hashCode = hashCode * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(_fixedFeeAmount);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasDefaultAutomail);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasDefaultEmail);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasDefaultPrlong);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasExpenseApproval);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasHoldBilling);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasTimeApproval);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasWorkSolvItemRequired);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_hasWorkSolvTaskAssignments);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_invoiceAccountGroup);
      hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_invoiceAccountGroupId);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isActive);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isBillable);
      hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(_isConsolidated);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_ledesProjectId);
      hashCode = hashCode * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(_openDate);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_originatingTimeKeeper);
      hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_originatingTimeKeeperId);
      hashCode = hashCode * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(_originatingCommissionPercent);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_paymentAccountGroup);
      hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_paymentAccountGroupId);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_paymentTerm);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_paymentTermDescription);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_projectBillingEvent);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_projectBillingType);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_projectId);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_projectName);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_purchaseOrderNumber);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_responsibleTimeKeeper);
      hashCode = hashCode * -1521134295 + EqualityComparer<long>.Default.GetHashCode(_responsibleTimeKeeperId);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_globalRate);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_rateBy);
      hashCode = hashCode * -1521134295 + EqualityComparer<DateTime>.Default.GetHashCode(_startDate);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_subTaskCodeOption);
      hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(_taskCodeOption);
      // The value comes from fields that can only be set during construction or initialization, so
      // the hash of an instance stays the same for its whole lifetime.
      return hashCode;
    }

    /// <summary>
    /// Two instances are equal if they are the same reference, or if the base comparison succeeds
    /// and every field matches. Because &amp;&amp; stops at the first false, no field is read from
    /// other unless base.Equals has already returned true.
    /// </summary>
    public virtual bool Equals(ProjectJson other)
    {
      // Strings are compared ordinally and with case, through EqualityComparer<string>.Default,
      // which treats two nulls as equal and a null and a non-null as different. Long and bool
      // values compare by value. Decimals compare by number, so 2.5m equals 2.50m. DateTimes
      // compare by ticks, so a Utc value and a Local value with the same ticks are equal. The
      // comparisons follow declaration order, so a mismatch in an early field such as
      // AdditionalEmailAddresses ends the check before the later fields are read.
      return ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(_additionalEmailAddresses, other._additionalEmailAddresses) && EqualityComparer<string>.Default.Equals(_clientCategory, other._clientCategory) && EqualityComparer<long>.Default.Equals(_clientCategoryId, other._clientCategoryId) && EqualityComparer<string>.Default.Equals(_clientSubCategory, other._clientSubCategory) && EqualityComparer<long>.Default.Equals(_clientSubCategoryId, other._clientSubCategoryId) && EqualityComparer<long>.Default.Equals(_clientId, other._clientId) && EqualityComparer<DateTime>.Default.Equals(_closedDate, other._closedDate) && EqualityComparer<decimal>.Default.Equals(_commissionPercent, other._commissionPercent) && EqualityComparer<DateTime>.Default.Equals(_estimatedEndDate, other._estimatedEndDate) && EqualityComparer<decimal>.Default.Equals(_fixedFeeAmount, other._fixedFeeAmount) && EqualityComparer<bool>.Default.Equals(_hasDefaultAutomail, other._hasDefaultAutomail) && EqualityComparer<bool>.Default.Equals(_hasDefaultEmail, other._hasDefaultEmail) && EqualityComparer<bool>.Default.Equals(_hasDefaultPrlong, other._hasDefaultPrlong) && EqualityComparer<bool>.Default.Equals(_hasExpenseApproval, other._hasExpenseApproval) && EqualityComparer<bool>.Default.Equals(_hasHoldBilling, other._hasHoldBilling) && EqualityComparer<bool>.Default.Equals(_hasTimeApproval, other._hasTimeApproval) && EqualityComparer<bool>.Default.Equals(_hasWorkSolvItemRequired, other._hasWorkSolvItemRequired) && EqualityComparer<bool>.Default.Equals(_hasWorkSolvTaskAssignments, other._hasWorkSolvTaskAssignments) && EqualityComparer<string>.Default.Equals(_invoiceAccountGroup, other._invoiceAccountGroup) && EqualityComparer<long>.Default.Equals(_invoiceAccountGroupId, other._invoiceAccountGroupId) && EqualityComparer<bool>.Default.Equals(_isActive, other._isActive) && EqualityComparer<bool>.Default.Equals(_isBillable, other._isBillable) && EqualityComparer<bool>.Default.Equals(_isConsolidated, other._isConsolidated) && EqualityComparer<string>.Default.Equals(_ledesProjectId, other._ledesProjectId) && EqualityComparer<DateTime>.Default.Equals(_openDate, other._openDate) && EqualityComparer<string>.Default.Equals(_originatingTimeKeeper, other._originatingTimeKeeper) && EqualityComparer<long>.Default.Equals(_originatingTimeKeeperId, other._originatingTimeKeeperId) && EqualityComparer<decimal>.Default.Equals(_originatingCommissionPercent, other._originatingCommissionPercent) && EqualityComparer<string>.Default.Equals(_paymentAccountGroup, other._paymentAccountGroup) && EqualityComparer<long>.Default.Equals(_paymentAccountGroupId, other._paymentAccountGroupId) && EqualityComparer<string>.Default.Equals(_paymentTerm, other._paymentTerm) && EqualityComparer<string>.Default.Equals(_paymentTermDescription, other._paymentTermDescription) && EqualityComparer<string>.Default.Equals(_projectBillingEvent, other._projectBillingEvent) && EqualityComparer<string>.Default.Equals(_projectBillingType, other._projectBillingType) && EqualityComparer<string>.Default.Equals(_projectId, other._projectId) && EqualityComparer<string>.Default.Equals(_projectName, other._projectName) && EqualityComparer<string>.Default.Equals(_purchaseOrderNumber, other._purchaseOrderNumber) && EqualityComparer<string>.Default.Equals(_responsibleTimeKeeper, other._responsibleTimeKeeper) && EqualityComparer<long>.Default.Equals(_responsibleTimeKeeperId, other._responsibleTimeKeeperId) && EqualityComparer<string>.Default.Equals(_globalRate, other._globalRate) && EqualityComparer<string>.Default.Equals(_rateBy, other._rateBy) && EqualityComparer<DateTime>.Default.Equals(_startDate, other._startDate) && EqualityComparer<string>.Default.Equals(_subTaskCodeOption, other._subTaskCodeOption) && EqualityComparer<string>.Default.Equals(_taskCodeOption, other._taskCodeOption);
    }

    /// <summary>
    /// A with expression clones the instance through this constructor before it applies its init
    /// assignments. The base constructor runs first and copies the JsonBase&lt;long&gt; part, then
    /// each field here is assigned from original.
    /// </summary>
    protected ProjectJson(ProjectJson original) : base(original)
    {
      // String fields are assigned by reference, so the copy and the original point to the same
      // string instances. Strings are immutable, so neither instance can change the other's value.
      _additionalEmailAddresses = original._additionalEmailAddresses;
      _clientCategory = original._clientCategory;
      _clientCategoryId = original._clientCategoryId;
      _clientSubCategory = original._clientSubCategory;
      _clientSubCategoryId = original._clientSubCategoryId;
      _clientId = original._clientId;
      // DateTime, decimal, long and bool are value types, so these assignments copy the values
      // themselves into the new instance.
      _closedDate = original._closedDate;
      _commissionPercent = original._commissionPercent;
      _estimatedEndDate = original._estimatedEndDate;
      _fixedFeeAmount = original._fixedFeeAmount;
      _hasDefaultAutomail = original._hasDefaultAutomail;
      _hasDefaultEmail = original._hasDefaultEmail;
      _hasDefaultPrlong = original._hasDefaultPrlong;
      _hasExpenseApproval = original._hasExpenseApproval;
      _hasHoldBilling = original._hasHoldBilling;
      _hasTimeApproval = original._hasTimeApproval;
      _hasWorkSolvItemRequired = original._hasWorkSolvItemRequired;
      _hasWorkSolvTaskAssignments = original._hasWorkSolvTaskAssignments;
      _invoiceAccountGroup = original._invoiceAccountGroup;
      _invoiceAccountGroupId = original._invoiceAccountGroupId;
      _isActive = original._isActive;
      _isBillable = original._isBillable;
      _isConsolidated = original._isConsolidated;
      _ledesProjectId = original._ledesProjectId;
      _openDate = original._openDate;
      _originatingTimeKeeper = original._originatingTimeKeeper;
      _originatingTimeKeeperId = original._originatingTimeKeeperId;
      _originatingCommissionPercent = original._originatingCommissionPercent;
      _paymentAccountGroup = original._paymentAccountGroup;
      _paymentAccountGroupId = original._paymentAccountGroupId;
      _paymentTerm = original._paymentTerm;
      _paymentTermDescription = original._paymentTermDescription;
      _projectBillingEvent = original._projectBillingEvent;
      _projectBillingType = original._projectBillingType;
      _projectId = original._projectId;
      _projectName = original._projectName;
      _purchaseOrderNumber = original._purchaseOrderNumber;
      _responsibleTimeKeeper = original._responsibleTimeKeeper;
      _responsibleTimeKeeperId = original._responsibleTimeKeeperId;
      _globalRate = original._globalRate;
      _rateBy = original._rateBy;
      _startDate = original._startDate;
      _subTaskCodeOption = original._subTaskCodeOption;
      _taskCodeOption = original._taskCodeOption;
    }
    
    /// <summary>
    /// Declaring the protected copy constructor removes the implicit public parameterless
    /// constructor, so this empty one is needed for new ProjectJson() and new ProjectJson { ... }.
    /// Fields not set in the initializer keep their defaults: null strings, 0, false and
    /// DateTime.MinValue.
    /// </summary>
    public ProjectJson()
    {
      
    }
  }
}
