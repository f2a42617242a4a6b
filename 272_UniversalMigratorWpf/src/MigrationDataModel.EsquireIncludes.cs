/*
 * Adds the inclusion switches for one migration to the data model as Boolean properties, grouped
 * by kind of record: document file versions, communications, unmapped items, invoices and
 * payments, activity tags, and time and expense activities. Each switch is a settable virtual
 * auto-property, so its default is false. One read-only property instead derives its value from a
 * path value on the model.
 */
using System;
using PostSharp.Patterns.Contracts;
using PostSharp.Patterns.Model;


namespace UniversalMigrator.Wpf
{
    #region Esquire

    public partial class MigrationDataModel
    {
#nullable disable
        /// <summary>
        /// These three flags select which document file versions are kept: previous versions, the
        /// latest version, and historical versions.
        /// </summary>
        public virtual Boolean Include_DocumentFile_PreviousVersions { get; set; }
        public virtual Boolean Include_DocumentFileVersion_Latest { get; set; }
        public virtual Boolean Include_DocumentFileVersion_Historical { get; set; }


        /// <summary>
        /// The main communication flag comes first, followed by switches for each kind of
        /// participant and related record.
        /// </summary>
        public virtual Boolean Include_Communication { get; set; }
        public virtual Boolean Include_CommunicationParticipatingContact { get; set; }
        public virtual Boolean Include_CommunicationParticipatingUser { get; set; }
        public virtual Boolean Include_CommunicationParticipatingEmailAddress { get; set; }
        public virtual Boolean Include_CommunicationParticipatingPhoneNumber { get; set; }
        public virtual Boolean Include_CommunicationRelatedDocumentFile { get; set; }
        public virtual Boolean Include_CommunicationRelatedContact { get; set; }
        public virtual Boolean Include_CommunicationRelatedMatter { get; set; }

        public virtual Boolean Include_Communication_Attachments { get; set; }
        /// <summary>
        /// The attribute lets PostSharp's dependency analysis accept this getter as written instead
        /// of checking the call into IsNotBlank.
        /// </summary>
        [SafeForDependencyAnalysis]
        public bool Include_Communication_Attachments_Path_Exists { get { return Include_Communication_Attachments_Path.IsNotBlank(); } }

        /// <summary>
        /// Unmapped entities and unmapped relationships have separate flags, so either can be
        /// included alone.
        /// </summary>
        public virtual Boolean Include_UnmappedEntity { get; set; }
        public virtual Boolean Include_UnmappedRelationship { get; set; }


        public virtual Boolean Include_ArInvoice { get; set; }
        public virtual Boolean Include_ArInvoiceAsTimeActivity { get; set; }
        public virtual Boolean Include_ArInvoiceAsExpenseActivity { get; set; }
        public virtual Boolean Include_ArInvoiceRelatedContact { get; set; }
        public virtual Boolean Include_ArInvoiceRelatedMatter { get; set; }
        /// <summary>
        /// Paid and unpaid invoices are switched separately, alongside the payment and allocation
        /// flags.
        /// </summary>
        public virtual Boolean Include_ArInvoice_Paid { get; set; }
        public virtual Boolean Include_ArInvoice_Unpaid { get; set; }
        public virtual Boolean Include_ArPayment { get; set; }
        public virtual Boolean Include_ArPaymentAllocation { get; set; }
        public virtual Boolean Include_ArInvoiceCustomFieldValue { get; set; }

        public virtual Boolean Include_ActivityTag { get; set; }
        public virtual Boolean Include_ActivityTagCategory { get; set; }
        public virtual Boolean Include_ActivityTagRelatedTimeActivity { get; set; }
        public virtual Boolean Include_ActivityTagRelatedExpenseActivity { get; set; }
        public virtual Boolean Include_ActivityTagRelatedFeeActivity { get; set; }

        public virtual Boolean Include_TimeActivityTemplate { get; set; }
        public virtual Boolean Include_TimeActivity { get; set; }
        /// <summary>
        /// Billed and unbilled time activities each have their own flag next to the main time
        /// activity flag.
        /// </summary>
        public virtual Boolean Include_TimeActivity_Billed { get; set; }
        public virtual Boolean Include_TimeActivity_Unbilled { get; set; }

        public virtual Boolean Include_ExpenseActivityTemplate { get; set; }
        public virtual Boolean Include_ExpenseActivity { get; set; }
        /// <summary>
        /// Expense activities have a billed flag but no unbilled counterpart here.
        /// </summary>
        public virtual Boolean Include_ExpenseActivity_Billed { get; set; }
    #nullable restore

    }

    #endregion
}
