/*
 * Carries the OAuth state that passes through the browser login, made of the application key and
 * the login's random request id, which the helper class converts to and from JSON. Printing,
 * hashing and equality use only Key and the base members, so two states that differ only in
 * Request compare equal and hash alike.
 */
#nullable enable
#pragma warning disable IDE0010 // Add missing cases
#pragma warning disable IDE0055 // Fix formatting

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.SimpleLaw {

	public record AuthenticationQueueState() : DisplayRecord()
	{
		public string? Key { get; init; }

		/// <summary>
		/// The random id of the login this state was handed out with.
		/// </summary>
		public string? Request { get; init; }

		/// <summary>
		/// Gets the active debugger display builder.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(this.Key!)
			;
		}

		/// <summary>
		/// Return a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			// With Key "abc" and no base members printed, the result is "AuthenticationQueueState
			// { Key = abc }", since PrintMembers here always returns true and adds the space
			// before the brace.
			var builder = new StringBuilder();
			builder.Append(@"AuthenticationQueueState");
			builder.Append(@" { ");

			if (PrintMembers(builder))
			{
				builder.Append(@" ");
			}

			builder.Append(@"}");

			return builder.ToString();
		}

		/// <inheritdoc/>
		protected override bool PrintMembers( StringBuilder builder )
		{
			// The comma is added only when the base record printed something.
			if (base.PrintMembers(builder))
			{
				builder.Append(@", ");
			}

			builder.Append(@"Key");
			builder.Append(@" = ");
			builder.Append(this.Key);
			return true;
		}

		/// <inheritdoc/>
		public override int GetHashCode() => base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<string?>.Default.GetHashCode(this.Key);

		/// <inheritdoc/>
		public virtual bool Equals(AuthenticationQueueState? other)
		{
			// A null Key equals only another null Key.
			return ReferenceEquals(this, other) || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<string?>.Default.Equals(this.Key, other!.Key) );
		}
	}


	public static class AuthenticationQueueStateHelpers
	{
		public static string ConvertToString(AuthenticationQueueState State)
		{
			return ConfiguredJsonSerializers.NamedEnums.Serialize(State);
		}

		public static AuthenticationQueueState? ConvertFromString(string State)
		{
			// Returns null when the JSON text is the literal null.
			return ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState?>(State);
		}
	}

}
