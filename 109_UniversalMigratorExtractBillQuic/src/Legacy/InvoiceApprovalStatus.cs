using System;

namespace UniversalMigrator.Extract.BillQuick.Legacy;
/// <summary>
/// Invoice Approval Status
/// </summary>
/// <remarks>
/// Found in WIP_WIPTRANSACTION.INVOICEAPPROVALSTATUS and WIP_EXPENSEENTRY.INVOICEAPPROVALSTATUS
/// </remarks>
/// <list type="bullet">
/// <item>0 = Unapproval</item>
/// <item>1 = Review</item>
/// <item>2 = Final</item>
/// </list>
[Serializable]
public enum InvoiceApprovalStatus : int
{
    /// <summary>
    /// Stored value 0. The numbers must match INVOICEAPPROVALSTATUS values in the source tables.
    /// </summary>
    Unapproval = 0,
    /// <summary>
    /// Stored value 1, between unapproved and final.
    /// </summary>
    Review = 1,
    /// <summary>
    /// Stored value 2, the highest approval stage.
    /// </summary>
    Final = 2,
    /// <summary>
    /// A null or unlisted INVOICEAPPROVALSTATUS (see <see cref="InvoiceApprovalStatuses.Parse"/>).
    /// </summary>
    Unknown = 3,
    /// <summary>
    /// The name that <see cref="InvoiceApprovalStatuses.Parse"/> gives stored value 0.
    /// </summary>
    Unknown_0 = Unapproval,
    /// <summary>
    /// The name that <see cref="InvoiceApprovalStatuses.Parse"/> gives stored value 1.
    /// </summary>
    Unknown_1 = Review,
    /// <summary>
    /// The name that <see cref="InvoiceApprovalStatuses.Parse"/> gives stored value 2.
    /// </summary>
    Unknown_2 = Final,
}
