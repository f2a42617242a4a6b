/*
 * Registers the data sources for the SyleTec legacy extract. The LegacyDatabaseBase subclass
 * overrides GetSources to return a LegacyDatabaseInvokers collection holding each legacy entity's
 * ListAsync method. The methods are passed as method groups, so none of them runs while the
 * collection is built.
 */
using UniversalMigrator.Extract.SyleTec.Legacy;

namespace UniversalMigrator.Extract.SyleTec.Legacy
{
	internal class LegacyDatabase : LegacyDatabaseBase
	{
		/// <summary>
		/// Builds a new collection on every call with 40 entries, one for each legacy entity type
		/// from ActivityStatus through WebAddressNameLink. A legacy table reaches the extract only
		/// if its ListAsync is added here.
		/// </summary>
		protected override LegacyDatabaseInvokers GetSources()
		{
			LegacyDatabaseInvokers Invokers = new LegacyDatabaseInvokers();
			// Each Add receives the method itself, not its result. The Legacy prefix resolves to
			// types in this same namespace, including the link types such as PhoneAddressNameLink
			// and PostalAddressNameLink.
			Invokers.Add(Legacy.ActivityStatus.ListAsync);
			Invokers.Add(Legacy.Attachment.ListAsync);
			Invokers.Add(Legacy.AttachmentDetail.ListAsync);
			Invokers.Add(Legacy.AttachmentFolder.ListAsync);
			Invokers.Add(Legacy.AttachmentPath.ListAsync);
			Invokers.Add(Legacy.ChartOfAccount.ListAsync);
			Invokers.Add(Legacy.ChartOfAccountCategory.ListAsync);
			Invokers.Add(Legacy.Contact.ListAsync);
			Invokers.Add(Legacy.ContactAlias.ListAsync);
			Invokers.Add(Legacy.ContactRole.ListAsync);
			Invokers.Add(Legacy.CustomerRole.ListAsync);
			Invokers.Add(Legacy.CustomFieldDataType.ListAsync);
			Invokers.Add(Legacy.CustomFieldDefinition.ListAsync);
			Invokers.Add(Legacy.CustomFieldValue.ListAsync);
			Invokers.Add(Legacy.DocumentCategory.ListAsync);
			Invokers.Add(Legacy.Gender.ListAsync);
			Invokers.Add(Legacy.Invoice.ListAsync);
			Invokers.Add(Legacy.InvoicePayment.ListAsync);
			Invokers.Add(Legacy.InvoicePaymentDetail.ListAsync);
			Invokers.Add(Legacy.Matter.ListAsync);
			Invokers.Add(Legacy.Name.ListAsync);
			Invokers.Add(Legacy.NameRelatedName.ListAsync);
			Invokers.Add(Legacy.NameRelatedUser.ListAsync);
			Invokers.Add(Legacy.NameResponsibleName.ListAsync);
			Invokers.Add(Legacy.NameOriginatingName.ListAsync);
			Invokers.Add(Legacy.Note.ListAsync);
			Invokers.Add(Legacy.NoteDiary.ListAsync);
			Invokers.Add(Legacy.Office.ListAsync);
			Invokers.Add(Legacy.ParticipatingUserRole.ListAsync);
			Invokers.Add(Legacy.PhoneAddress.ListAsync);
			Invokers.Add(Legacy.PhoneAddressNameLink.ListAsync);
			Invokers.Add(Legacy.PostalAddress.ListAsync);
			Invokers.Add(Legacy.PostalAddressNameLink.ListAsync);
			Invokers.Add(Legacy.PracticeArea.ListAsync);
			Invokers.Add(Legacy.RateClass.ListAsync);
			Invokers.Add(Legacy.User.ListAsync);
			Invokers.Add(Legacy.UserCategory.ListAsync);
			Invokers.Add(Legacy.UserDepartment.ListAsync);
			Invokers.Add(Legacy.WebAddress.ListAsync);
			Invokers.Add(Legacy.WebAddressNameLink.ListAsync);
			return Invokers;
		}
	}
}
