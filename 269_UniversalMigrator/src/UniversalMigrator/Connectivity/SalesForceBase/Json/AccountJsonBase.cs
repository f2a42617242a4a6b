/*
 * Holds the account fields read as JSON, adding phone, site, record-type and two address members
 * on top of NamedJsonBase, and prints them in record syntax after the base class's members.
 */
using System;
using System.Text;

using JetBrains.Annotations;


namespace UniversalMigrator.Connectivity.SalesForceBase.Json
{
	public record AccountJsonBase : NamedJsonBase
	{
		public string? ParentId { get; init; }
		public string? Type { get; init; }
		public string? Description { get; init; }
		public string? RecordTypeId { get; init; }
		public string? Site { get; init; }
		public string? Phone { get; init; }
		public string? Fax { get; init; }
		public string? Website { get; init; }

		[CanBeNull]
		public AddressJson? ShippingAddress { get; init; }

		[CanBeNull]
		public AddressJson? BillingAddress { get; init; }

		/// <summary>
		/// Lets the base fill its part of the display first, then appends the account Type and the
		/// Name to the chained builder.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Type.Add(Type).Data.Add(Name);

		/// <inheritdoc />
		public override string ToString()
		{
			var SB = new StringBuilder();

			SB.Append($"{nameof(AccountJsonBase)} {{ ");

			// PrintMembers below always returns true, so the space before the closing brace is
			// always written.
			if (PrintMembers(SB))
			{
				SB.Append(' ');
			}

			SB.Append('}');

			return SB.ToString();
		}

		/// <inheritdoc />
		protected override bool PrintMembers(StringBuilder builder)
		{
			// A comma is added only when the base wrote members, so the list never starts with a
			// separator.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			// Null values interpolate as empty text, e.g. "ParentId = ", and the addresses print
			// through their own ToString.
			builder.Append($"{nameof(ParentId)} = {ParentId}");
			builder.Append($", {nameof(Type)} = {Type}");
			builder.Append($", {nameof(Description)} = {Description}");
			builder.Append($", {nameof(RecordTypeId)} = {RecordTypeId}");
			builder.Append($", {nameof(Site)} = {Site}");
			builder.Append($", {nameof(Phone)} = {Phone}");
			builder.Append($", {nameof(Fax)} = {Fax}");
			builder.Append($", {nameof(Website)} = {Website}");
			builder.Append($", {nameof(ShippingAddress)} = {ShippingAddress}");
			builder.Append($", {nameof(BillingAddress)} = {BillingAddress}");

			return true;
		}
	}
}
