using System.Xml.Serialization;

namespace UniversalMigrator.Connectivity.CenterBase
{
	/// <summary>
	/// Field definition keyed by FieldId, which also serves as its IHasId identity.
	/// </summary>
	public record DefaultFieldDefinition : DisplayRecord, IHasId<long>
	{
		public required long FieldId
		{
			get;
			init;
		}

		public required String Label
		{
			get;
			init;
		}

		/// <summary>
		/// Explicit implementation, so Id is visible only through the interface and FieldId stays
		/// the public name.
		/// </summary>
		long IHasId<long>.Id => FieldId;

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Id.Add(FieldId).Data.Add(Label);
		}
	}

	/// <summary>
	/// Key/value pair for one option of a field.
	/// </summary>
	public record DefaultOptionDefinition : DisplayRecord
	{
		public required String Key
		{
			get;
			init;
		}

		public required String Value
		{
			get;
			init;
		}

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue(Key, Value);
		}
	}

	/// <summary>
	/// Each Default*FieldSet closes a generic field set over DefaultFieldDefinition and
	/// DefaultOptionDefinition so it has a concrete type with a public parameterless constructor
	/// that XmlSerializer can create.
	/// </summary>
	public record DefaultActivityFieldSet : ActivityFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultActivityFieldSet()
		{
		}
	}

	public record DefaultActivityCategoryFieldSet : ActivityCategoryFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultActivityCategoryFieldSet()
		{
		}
	}

	public record DefaultAttachmentFieldSet : DocumentFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultAttachmentFieldSet()
		{
		}
	}

	public record DefaultCommunicationFieldSet : CommunicationFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultCommunicationFieldSet()
		{
		}
	}

	public record DefaultContactFieldSet : ContactFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultContactFieldSet()
		{
		}
	}

	public record DefaultCreditFieldSet : CreditFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultCreditFieldSet()
		{
		}
	}

	public record DefaultCreditAllocationFieldSet : CreditAllocationFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultCreditAllocationFieldSet()
		{
		}
	}

	public record DefaultEmailAddressFieldSet : EmailAddressFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultEmailAddressFieldSet()
		{
		}
	}

	public record DefaultEventEntryFieldSet : EventEntryFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultEventEntryFieldSet()
		{
		}
	}

	public record DefaultInvoiceFieldSet : InvoiceFieldSet<DefaultFieldDefinition, DefaultOptionDefinition>
	{
		/// <summary>
		/// Provided for the <see cref="XmlSerializer"/>
		/// </summary>
		public DefaultInvoiceFieldSet()
		{
		}
	}
}
