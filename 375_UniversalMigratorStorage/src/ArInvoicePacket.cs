/*
 * Receivable-side invoice record that can build a time-entry description from its own fields.
 */
using Humanizer;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;

using static System.StringExtensions_Join;
using static System.StringExtensions_NullAndEmpty;
using static System.StringExtensions_Text;

namespace UniversalMigrator.Storage
{
	public class ArInvoicePacket : InvoicePacketBase
	{
		/// <summary>
		/// Puts the prefixed reference, subject and description on separate lines and drops blank
		/// ones, so reference code 42 with no subject gives "Inv: Invoice # 42" followed by the
		/// description.
		/// </summary>
		public string TimeEntry_Description_Computed()
		=> new string?[]
			{
				"Inv: " + this.ReferenceCode_Computed(),
				Subject,
				Description,
			}
			.WhereIsNotBlank().JoinLine()
		;
	}
}
