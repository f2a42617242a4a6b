/*
 * Represents a postal address in three record shapes that share IAddressCommand: one with plain
 * property names and billing and shipping variants whose properties carry a prefix. The variants
 * map the interface's plain names onto their prefixed properties by explicit implementation. The
 * extension methods can therefore copy the seven address fields from any shape into any other
 * through the interface alone. Each record prints itself in record syntax, with the CommandBase
 * member list before its own.
 */
using System.Text;


namespace UniversalMigrator.Connectivity.SalesForceBase.Json
{
	/// <summary>
	/// Unprefixed shape whose public properties implement IAddressCommand directly, so it needs no
	/// explicit mapping.
	/// </summary>
	public record AddressCommand : CommandBase, IAddressCommand
	{
		public string? Street { get; init; }
		public string? City { get; init; }
		public string? State { get; init; }
		public string? PostalCode { get; init; }
		public string? Country { get; init; }
		public double? Latitude { get; init; }
		public double? Longitude { get; init; }

		/// <inheritdoc />
		public override string ToString()
		{
			var SB = new StringBuilder();

			SB.Append($"{nameof(AddressCommand)} {{ ");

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
			// The comma is written only when CommandBase printed something; the own fields then
			// follow in declaration order, with nulls shown as empty text.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append($"{nameof(Street)} = {Street}");
			builder.Append($", {nameof(City)} = {City}");
			builder.Append($", {nameof(State)} = {State}");
			builder.Append($", {nameof(PostalCode)} = {PostalCode}");
			builder.Append($", {nameof(Country)} = {Country}");
			builder.Append($", {nameof(Latitude)} = {Latitude}");
			builder.Append($", {nameof(Longitude)} = {Longitude}");

			return true;
		}
	}

	public static class AddressCommandExtensions
	{
		/// <summary>
		/// Converting an AddressCommand with City "Paris" yields a BillingAddressCommand whose
		/// BillingCity is "Paris".
		/// </summary>
		public static BillingAddressCommand ToBillingAddress(this IAddressCommand This) => This.To<BillingAddressCommand>();

		public static ShippingAddressCommand ToShippingAddress(this IAddressCommand This) => This.To<ShippingAddressCommand>();

		/// <summary>
		/// Because T is known only as IAddressCommand, each assignment in the initializer goes
		/// through the interface's init accessors, which the prefixed records route to their own
		/// properties.
		/// </summary>
		public static T To<T>(this IAddressCommand This) where T : IAddressCommand, new()
		{
			// Only the seven address fields are copied; anything else on the result keeps what new
			// T() gives it.
			var Retval = new T
			{
				City = This.City,
				State = This.State,
				Country = This.Country,
				Latitude = This.Latitude,
				Longitude = This.Longitude,
				PostalCode = This.PostalCode,
				Street = This.Street
			};

			return Retval;
		}
	}

	/// <summary>
	/// Its public names carry the Billing prefix, while the region below exposes the same values
	/// under the plain interface names.
	/// </summary>
	public record BillingAddressCommand : CommandBase, IAddressCommand
	{
		public string? BillingStreet { get; init; }
		public string? BillingCity { get; init; }
		public string? BillingState { get; init; }
		public string? BillingPostalCode { get; init; }
		public string? BillingCountry { get; init; }
		public double? BillingLatitude { get; init; }
		public double? BillingLongitude { get; init; }

		#region IAddressCommand

		/// <summary>
		/// Explicit, so Street is reachable only through IAddressCommand; reading or init-setting
		/// it reads or writes BillingStreet, and the other six members follow the same pattern.
		/// </summary>
		string? IAddressCommand.Street { get => BillingStreet; init => BillingStreet = value; }

		string? IAddressCommand.City { get => BillingCity; init => BillingCity = value; }

		string? IAddressCommand.State { get => BillingState; init => BillingState = value; }

		string? IAddressCommand.PostalCode { get => BillingPostalCode; init => BillingPostalCode = value; }

		string? IAddressCommand.Country { get => BillingCountry; init => BillingCountry = value; }

		double? IAddressCommand.Latitude { get => BillingLatitude; init => BillingLatitude = value; }

		double? IAddressCommand.Longitude { get => BillingLongitude; init => BillingLongitude = value; }

		#endregion

		/// <inheritdoc />
		public override string ToString()
		{
			var SB = new StringBuilder();

			SB.Append($"{nameof(BillingAddressCommand)} {{ ");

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
			// Prints the prefixed names, e.g. "BillingCity = Paris", after a comma that appears
			// only when CommandBase wrote members.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append($"{nameof(BillingStreet)} = {BillingStreet}");
			builder.Append($", {nameof(BillingCity)} = {BillingCity}");
			builder.Append($", {nameof(BillingState)} = {BillingState}");
			builder.Append($", {nameof(BillingPostalCode)} = {BillingPostalCode}");
			builder.Append($", {nameof(BillingCountry)} = {BillingCountry}");
			builder.Append($", {nameof(BillingLatitude)} = {BillingLatitude}");
			builder.Append($", {nameof(BillingLongitude)} = {BillingLongitude}");

			return true;
		}

	}

	/// <summary>
	/// Mirrors BillingAddressCommand with the Shipping prefix; To&lt;T&gt; copies all seven fields
	/// only while every interface member stays mapped here.
	/// </summary>
	public record ShippingAddressCommand : CommandBase, IAddressCommand
	{
		public string? ShippingStreet { get; init; }
		public string? ShippingCity { get; init; }
		public string? ShippingState { get; init; }
		public string? ShippingPostalCode { get; init; }
		public string? ShippingCountry { get; init; }
		public double? ShippingLatitude { get; init; }
		public double? ShippingLongitude { get; init; }

		#region IAddressCommand

		/// <summary>
		/// Maps to ShippingStreet; each interface member reads and init-writes its
		/// Shipping-prefixed counterpart.
		/// </summary>
		string? IAddressCommand.Street { get => ShippingStreet; init => ShippingStreet = value; }

		string? IAddressCommand.City { get => ShippingCity; init => ShippingCity = value; }

		string? IAddressCommand.State { get => ShippingState; init => ShippingState = value; }

		string? IAddressCommand.PostalCode { get => ShippingPostalCode; init => ShippingPostalCode = value; }

		string? IAddressCommand.Country { get => ShippingCountry; init => ShippingCountry = value; }

		double? IAddressCommand.Latitude { get => ShippingLatitude; init => ShippingLatitude = value; }

		double? IAddressCommand.Longitude { get => ShippingLongitude; init => ShippingLongitude = value; }

		#endregion

		/// <inheritdoc />
		public override string ToString()
		{
			var SB = new StringBuilder();

			SB.Append($"{nameof(ShippingAddressCommand)} {{ ");

			// As in the other shapes, PrintMembers always returns true, so the space before the
			// brace is always added.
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
			// Comma only if CommandBase wrote members; then the seven Shipping fields in
			// declaration order, with nulls shown as empty text.
			if (base.PrintMembers(builder))
			{
				builder.Append(", ");
			}

			builder.Append($"{nameof(ShippingStreet)} = {ShippingStreet}");
			builder.Append($", {nameof(ShippingCity)} = {ShippingCity}");
			builder.Append($", {nameof(ShippingState)} = {ShippingState}");
			builder.Append($", {nameof(ShippingPostalCode)} = {ShippingPostalCode}");
			builder.Append($", {nameof(ShippingCountry)} = {ShippingCountry}");
			builder.Append($", {nameof(ShippingLatitude)} = {ShippingLatitude}");
			builder.Append($", {nameof(ShippingLongitude)} = {ShippingLongitude}");

			return true;
		}

	}
}
