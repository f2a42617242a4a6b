/*
 * Maps source field descriptions from the data-driven model to custom field definition kinds, and
 * turns contact references into entity identifiers for custom field values.
 * GetCustomFieldDefinitionKind chooses a kind from the UI class, SQL class and SQL class model;
 * IsCustomFieldDefinitionKindExcluded flags bank-related SQL classes. GetContactEntityId parses a
 * value into a contact id. The two GetContactEntityCustomFieldValue methods use that id to find
 * the contact in a ContactCache and produce entity identifiers through GetEntityId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel
{
	internal static partial class AgentExtensions
	{
		/// <summary>
		/// Returns true only when SqlClass equals the Bank or BankAccount constant; the UiClass
		/// argument plays no part in the result.
		/// </summary>
		public static bool IsCustomFieldDefinitionKindExcluded(string UiClass, string SqlClass) {
			var IsExcluded = false;

			if (SqlClass == JalravelData.DataDrivenModelBusinessLayer.Bank)
				IsExcluded = true;

			if (SqlClass == JalravelData.DataDrivenModelBusinessLayer.BankAccount)
				IsExcluded = true;

			return IsExcluded;
		}

		/// <summary>
		/// Switch arms are tried top to bottom and the first match wins, so the UiClass arms take
		/// precedence over the SqlClassModel guards, and those over the SqlClass guards. For
		/// example, UiClass Text with SqlClass Bool yields TextLine, not CheckBox. ControlItemOwner
		/// and Link map to ContactPacket only for the listed models; otherwise they fall through to
		/// the later guards. The result is either a CustomFieldDefinitionPacketKind constant or a
		/// MigrationDbContextTables name, and String.Empty for documents, the listed phone, address
		/// and fee-earner models, Matter, the bank classes and anything unmatched.
		/// </summary>
		public static string GetCustomFieldDefinitionKind(string UiClass, string SqlClass, string SqlClassModel)
		{
			string CustomFieldDefinitionKind =
				UiClass switch {
					JalravelData.DataDrivenModelWindowsFormsClass.BackgroundPage => CustomFieldDefinitionPacketKind.CheckBox,
					JalravelData.DataDrivenModelBusinessLayer.ParentID => MigrationDbContextTables.CustomFieldPresetPacket,
					JalravelData.DataDrivenModelWindowsFormsClass.Combobox_Autocomplete => MigrationDbContextTables.ContactPacket,
					JalravelData.DataDrivenModelBusinessLayer.ContactDetails => MigrationDbContextTables.ContactPacket,
					JalravelData.DataDrivenModelBusinessLayer.Currency => CustomFieldDefinitionPacketKind.Money,
					JalravelData.DataDrivenModelBusinessLayer.Date => CustomFieldDefinitionPacketKind.Date,
					JalravelData.DataDrivenModelBusinessLayer.DateTimePicker => CustomFieldDefinitionPacketKind.DateTime,
					JalravelData.DataDrivenModelBusinessLayer.Decimal=> CustomFieldDefinitionPacketKind.Number,
					JalravelData.DataDrivenModelWindowsFormsClass.Document => String.Empty,
					JalravelData.DataDrivenModelBusinessLayer.EmailAddress => CustomFieldDefinitionPacketKind.WebAddress,
					JalravelData.DataDrivenModelWindowsFormsClass.IntegerUpDown => CustomFieldDefinitionPacketKind.Integer,
					JalravelData.DataDrivenModelWindowsFormsClass.Memo => CustomFieldDefinitionPacketKind.TextArea,
					JalravelData.DataDrivenModelWindowsFormsClass.RichText => CustomFieldDefinitionPacketKind.Label,
					JalravelData.DataDrivenModelWindowsFormsClass.TextBoxFormattable => CustomFieldDefinitionPacketKind.TextLine,
					JalravelData.DataDrivenModelWindowsFormsClass.User_ => MigrationDbContextTables.UserPacket,
					JalravelData.DataDrivenModelBusinessLayer.Text => CustomFieldDefinitionPacketKind.TextLine,
					JalravelData.DataDrivenModelBusinessLayer.ControlItemOwner when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.Person => MigrationDbContextTables.ContactPacket,
					JalravelData.DataDrivenModelBusinessLayer.ControlItemOwner when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.Table => MigrationDbContextTables.ContactPacket,
					JalravelData.DataDrivenModelBusinessLayer.Link when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.Entity => MigrationDbContextTables.ContactPacket,
					JalravelData.DataDrivenModelBusinessLayer.Link when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.Person => MigrationDbContextTables.ContactPacket,
					JalravelData.DataDrivenModelBusinessLayer.Link when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.Table => MigrationDbContextTables.ContactPacket,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.ContactPhoneAndFaxAndOther => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.URLEmailAddress => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.OtherPhoneWeb => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.PhoneAndFaxSetWithOther => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.PhoneAndFaxAndOtherPhoneForTable => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.FeeEarnerTable => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.PhoneAndFaxForTable => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.Address => String.Empty,
					_ when SqlClassModel == JalravelData.DataDrivenModelBusinessLayer.PhoneAndFax => String.Empty,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Bool => CustomFieldDefinitionPacketKind.CheckBox,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Employee => MigrationDbContextTables.UserPacket,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Company => MigrationDbContextTables.ContactPacket,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Time => CustomFieldDefinitionPacketKind.DateTime,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Entity => MigrationDbContextTables.ContactPacket,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Money => CustomFieldDefinitionPacketKind.Number,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.int_ => CustomFieldDefinitionPacketKind.Integer,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.string_ => CustomFieldDefinitionPacketKind.TextLine,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Matter => String.Empty,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.BankAccount => String.Empty,
					_ when SqlClass == JalravelData.DataDrivenModelBusinessLayer.Bank => String.Empty,
					_ => String.Empty,
				}
				;

			return CustomFieldDefinitionKind;
		}

		/// <summary>
		/// Splits the input on colons with empty pieces dropped, then runs the helper chain to get
		/// a long. The result is null when no number can be obtained.
		/// </summary>
		public static long? GetContactEntityId(string Input) {
			var EntityId =
				Input
					.SplitColon(StringSplitOptions.RemoveEmptyEntries)
					.Skip(0)
					.Coalesce()
					.Parse()
					.AsLong()
					.TryGetValue()
					;

			return EntityId;
		}
		
		/// <summary>
		/// Runs lazily as an iterator, so nothing is looked up until the caller enumerates it. It
		/// yields nothing when the value has no id or the contact is not cached. Otherwise it
		/// yields one entity identifier per many-to-many link under the contact's EntityLinkId
		/// whose child has the Entity model.
		/// </summary>
		public static IEnumerable<string> GetContactEntityCustomFieldValues(string Value, ContactCache Cache, ManyToManySearch Search)
		{
			var EntityId = GetContactEntityId(Value);
			if (EntityId != null) {
				var EntityContact = Cache.ById.TryGetValue(EntityId);

				if (EntityContact != null) {
					var EntityManyToManySomeEntities =
						Search
							.ByLink(EntityContact.EntityLinkId)
							.WithSqlClassModel<Entity>()
							;

					foreach (var EntityManyToManySomeEntity in EntityManyToManySomeEntities) {
						var Entity = GetEntityId(EntityManyToManySomeEntity.Child.Id);
						yield return Entity;
					}
				}
			}
		}

		/// <summary>
		/// Unlike the plural version, this formats the contact's EntityLinkId itself as the entity
		/// identifier. It returns an empty string when the id cannot be parsed or is not in the
		/// cache.
		/// </summary>
		public static string GetContactEntityCustomFieldValue(string Value, ContactCache Cache)
		{
			var Result = string.Empty;

			var EntityId = GetContactEntityId(Value);
			if (EntityId != null) {
				var EntityContact = Cache.ById.TryGetValue(EntityId);

				if (EntityContact != null) {
					Result = GetEntityId(EntityContact.EntityLinkId);
				}
			}

			return Result;
		}
	}
}
