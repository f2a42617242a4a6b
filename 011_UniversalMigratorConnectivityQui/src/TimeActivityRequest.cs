using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;
/// <summary>
/// A REST API request to create a <see cref="TimeActivityExpense"/>. Implementation of <see cref="IRequest{T}"/>.<br/>
/// {
///     "ClassId":"clr6t791bgmdghlmfbcd0iedjg3kjgi6",
///     "CustomerId":"7leg88sdnvn56c7f3ltk12a5tlsinp28",
///     "Date":"2016-11-12T10:50:40.048+01:00",
///     "DateFrom":"2016-11-20T14:05:30+01:00",
///     "DateTill":"2016-11-20T13:05:30Z",
///     "Rate":3,
///     "Cost":0,
///     "Duration": "00:30",
///     "IsTaxable": false,
///     "BillableStatus":["Billable"],
///     "DepartmentId":"9ee3k8e7ufdf91285741ln0hoij3oi3f9",
///     "EmployeeId":"hfh73tlslgst4hnhf2dn25k8uulft3t1",
///     "VendorId":"e6drps1g8i82slvk81l00bsna1ab6p13",
///     "ItemId":"4ciksd8rtl53ofhkdda2s65hchhk9lm1",
///     "PayrollItemId":"3jl176svacvlhrn0bd9litg75mvui1fu",
///     "ProjectId":"dcl84h7dopad8rdlv6rl7dsh0s7i0ieh",
///     "PerformedBy":["Employee"],
///     "Description":"Tacju luvadj uk nova tolij amafilu jovutan ega sedukasi gamawuv sifej ozu on ajenef pi dono."
/// }<br/>
/// https://developer.intuit.com/app/developer/qbo/docs/api/accounting/all-entities/timeactivity#create-a-billable-time-activity-with-a-rate-purchasecost-taxable-and-description<p/>
/// <inheritdoc cref="RequestBase"/>
/// </summary>
public partial record TimeActivityRequest : RequestBase, IRequest<TimeActivityJson> {
  /// <summary>
  /// Each field holds an Optional, so a request can carry only the values that were actually
  /// supplied.
  /// </summary>
  private readonly Optional<string> classId;
  private readonly Optional<string> customerId;
  private readonly Optional<string> departmentId;
  private readonly Optional<string> employeeId;
  private readonly Optional<string> itemId;
  private readonly Optional<string> payrollItemId;
  private readonly Optional<string> projectId;
  private readonly Optional<string> vendorId;
  /// <summary>
  /// DateTimeOffset keeps each value's offset, so a start and end may carry different offsets and
  /// are compared as instants.
  /// </summary>
  private readonly Optional<DateTimeOffset> date;
  private readonly Optional<DateTimeOffset> dateFrom;
  private readonly Optional<DateTimeOffset> dateTill;
  private readonly Optional<decimal> rate;
  private readonly Optional<decimal> cost;
  private readonly Optional<bool> isTaxable;
  /// <summary>
  /// Billable holds a single BillableStatus value rather than a list.
  /// </summary>
  private readonly Optional<BillableStatus> billable;
  private readonly Optional<string> description;
  /// <summary>
  /// PerformedBy is set apart from EmployeeId and VendorId, so nothing here makes it agree with
  /// which of those two ids is given.
  /// </summary>
  private readonly Optional<EmployeeOrVendor> performedBy;
  /// <summary>
  /// A TimeSpan can be negative or longer than a day, and nothing here limits Duration or Break to
  /// a range.
  /// </summary>
  private readonly Optional<TimeSpan> duration;
  private readonly Optional<TimeSpan> breakTime;

  /// <summary>
  /// The class or department for the expense
  /// </summary>
  public Optional<string> ClassId {
    get => classId;
    init => classId = value;
  }

  /// <inheritdoc cref="TimeActivityExpense.CustomerId"/>
  public Optional<string> CustomerId {
    get => customerId;
    init => customerId = value;
  }

  /// <summary>
  /// The department or location for the expense
  /// </summary>
  public Optional<string> DepartmentId {
    get => departmentId;
    init => departmentId = value;
  }

  /// <summary>
  /// The employee reference id of type <see cref="Employee"/>
  /// </summary>
  public Optional<string> EmployeeId {
    get => employeeId;
    init => employeeId = value;
  }

  /// <summary>
  /// The sales item referenced by this line
  /// </summary>
  public Optional<string> ItemId {
    get => itemId;
    init => itemId = value;
  }

  /// <summary>
  /// The payroll item referenced by this line
  /// </summary>
  public Optional<string> PayrollItemId {
    get => payrollItemId;
    init => payrollItemId = value;
  }

  /// <summary>
  /// The project refers to a customer with attribute IsProject set to true
  /// </summary>
  public Optional<string> ProjectId {
    get => projectId;
    init => projectId = value;
  }

  /// <summary>
  /// The vendor id of type <see cref="Vendor"/> to whom a bill/check has to be paid
  /// </summary>
  public Optional<string> VendorId {
    get => vendorId;
    init => vendorId = value;
  }

  /// <summary>
  /// The date on which the expense occurred
  /// </summary>
  public Optional<DateTimeOffset> Date {
    get => date;
    init => date = value;
  }

  /// <summary>
  /// The date from
  /// </summary>
  public Optional<DateTimeOffset> DateFrom {
    get => dateFrom;
    init => dateFrom = value;
  }

  /// <summary>
  /// The date till
  /// </summary>
  public Optional<DateTimeOffset> DateTill {
    get => dateTill;
    init => dateTill = value;
  }

  /// <summary>
  /// The rate
  /// </summary>
  public Optional<decimal> Rate {
    get => rate;
    init => rate = value;
  }

  /// <inheritdoc cref="TimeActivityExpense.PurchaseCost"/>
  public Optional<decimal> Cost {
    get => cost;
    init => cost = value;
  }

  /// <summary>
  /// Indicates whether the transaction is taxable or not
  /// </summary>
  public Optional<bool> IsTaxable {
    get => isTaxable;
    init => isTaxable = value;
  }

  /// <summary>
  /// The billable status
  /// </summary>
  public Optional<BillableStatus> Billable {
    get => billable;
    init => billable = value;
  }

  /// <inheritdoc cref="TimeActivityExpense.Description"/>
  public Optional<string> Description {
    get => description;
    init => description = value;
  }

  /// <inheritdoc cref="TimeActivityExpense.PerformedBy"/>
  public Optional<EmployeeOrVendor> PerformedBy {
    get => performedBy;
    init => performedBy = value;
  }

  /// <summary>
  /// The duration
  /// </summary>
  public Optional<TimeSpan> Duration {
    get => duration;
    init => duration = value;
  }

  /// <summary>
  /// The break
  /// </summary>
  public Optional<TimeSpan> Break {
    get => breakTime;
    init => breakTime = value;
  }

  /// <inheritdoc cref="Object.Object()"/>
  public TimeActivityRequest() {
    // Every field starts as an empty Optional, so an unset property stays distinct from one set to
    // a default such as 0, false or an empty string.
    classId = new();
    customerId = new();
    departmentId = new();
    employeeId = new();
    itemId = new();
    payrollItemId = new();
    projectId = new();
    vendorId = new();
    date = new();
    dateFrom = new();
    dateTill = new();
    rate = new();
    cost = new();
    isTaxable = new();
    billable = new();
    description = new();
    performedBy = new();
    duration = new();
    breakTime = new();
  }
}
