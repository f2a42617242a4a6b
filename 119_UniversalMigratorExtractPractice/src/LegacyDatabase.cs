/*
 * Tells the migration base which legacy tables to read by handing it the ListAsync method group of
 * each legacy table type. GetSources is a protected override, so LegacyDatabaseBase decides when
 * it is called and how the returned invokers are run.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.PracticeEvolve.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve
{
    /// <summary>
    /// Holds no state of its own and only overrides the source hook of LegacyDatabaseBase.
    /// </summary>
    internal class LegacyDatabase : LegacyDatabaseBase
    {
        /// <summary>
        /// The collection initializer calls Add once per braced entry, passing each ListAsync as a
        /// delegate without invoking it here. A table left out of this list is not among the
        /// returned sources.
        /// </summary>
        protected override LegacyDatabaseInvokers GetSources() => new LegacyDatabaseInvokers
        {
            { Account.ListAsync },
            { AccountCategory.ListAsync },
            { Addresses.ListAsync },
            { AssociationType.ListAsync },
            { Client.ListAsync },
            { ClientAssociate.ListAsync },
            { ClientLabel.ListAsync },
            { ClientPropertyValue.ListAsync },
            { Contact.ListAsync },
            { Disbursement.ListAsync },
            { DisbursementCategory.ListAsync },
            { DisbursementGroup.ListAsync },
            { JalravelMap.ListAsync },
            { DocumentPacket.ListAsync },
            { Employee.ListAsync },
            { EmployeeClient.ListAsync },
            { EmployeeMatter.ListAsync },
            { Entity.ListAsync },
            { Invoice.ListAsync },
            { InvoiceAllocation.ListAsync },
            { InvoiceItem.ListAsync },
            { Label.ListAsync },
            { LedgerEntry.ListAsync },
            { Matter.ListAsync },
            { MatterAssociate.ListAsync },
            { MatterPropertyValue.ListAsync },
            { PaymentMethod.ListAsync },
            { Property.ListAsync },
            { PropertyValue.ListAsync },
            { RateSet.ListAsync },
            { Role.ListAsync },
            { Supplier.ListAsync },
            { TaskEntry.ListAsync },
            { TaskEntryType.ListAsync },
            { User.ListAsync },
            { UserRole.ListAsync },
            { WorkItemEntry.ListAsync },
        };
    }
}
