/*
 * Gives each ProLaw extractor agent type a readable name for the base output localizer to use. The
 * map is built fresh on each call and covers the fifteen agents listed.
 */
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.ProLaw;

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Attributes;
using UniversalMigrator.Extract.ProLaw.Agents;

internal class Localizer
	:OutputLocalizer
{
	/// <summary>
	/// Keys are agent types, not data types. An agent missing from this dictionary has no friendly
	/// name here.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames()
	{
		return new Dictionary<Type, string>
		{
			{ typeof(ActivityAgent), "Activity" },
			{ typeof(CalendarEntryAgent), "Calendar Entry" },
			{ typeof(ContactAgent), "Contact" },
			{ typeof(ContactCompanyAgent), "Contact Company" },
			{ typeof(DocumentCategoryAgent), "Document Category" },
			{ typeof(DocumentFileEventAgent), "Document File Event" },
			{ typeof(InvoiceDocumentFileAgent), "Invoice Document Files" },
			{ typeof(InvoiceAgent), "Invoice" },
			{ typeof(MatterAgent), "Matter" },
			{ typeof(MatterOriginatingUserAgent), "Matter Originating User" },
			{ typeof(MatterParticipatingContactAgent), "Matter Participating Contact" },
			{ typeof(MatterTrustBalanceAgent), "Matter Trust Balance" },
			{ typeof(PracticeAreaAgent), "Practice Area" },
			{ typeof(TaskEntryAgent), "Task Entry" },
			{ typeof(UserAgent), "User" },
		};
	}
}
