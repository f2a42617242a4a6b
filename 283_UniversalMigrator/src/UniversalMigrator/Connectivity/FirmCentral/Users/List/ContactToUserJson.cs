using JetBrains.Annotations;
using UniversalMigrator.Data.Tables;

namespace UniversalMigrator.Connectivity.FirmCentral.Users.List
{
	/// <summary>
	/// Model class representing the ContactToUser JSON element, which in the FirmCentral APIs is used to publish basic information about the user.
	/// </summary>
	[PublicAPI]
	public record ContactToUserJson(): JsonBase, IHasId<string>
	{
		/// <summary>
		/// The ID of the user within FirmCentral
		/// </summary>
		public string Id { get; init; }

		/// <summary>
		/// The Prism GUID of the user. Used within Prism to purposefully obfuscating the internal checkmate legal matter number
		/// </summary>
		public string PrismGuid { get; init; }

		/// <summary>
		/// The user's first name in FirmCentral's preferred format
		/// </summary>
		public string FirstName { get; init; }

		/// <summary>
		/// The user's last name in FirmCentral's preferred format
		/// </summary>
		public string LastName { get; init; }

		/// <summary>
		/// The user's full name
		/// </summary>
		public string Name { get; init; }

		/// <remarks>
		/// Is virtual because it has to work together with the EqualityContract property, for which there is no way to determine the correct value during consumer code generation.
		/// </remarks>
		public virtual bool Equals(ContactToUserJson? other)
			=> ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<string>.Default.Equals(x: Id, y: other.Id) && EqualityComparer<string>.Default.Equals(x: PrismGuid, y: other.PrismGuid) && EqualityComparer<string>.Default.Equals(x: FirstName, y: other.FirstName) && EqualityComparer<string>.Default.Equals(x: LastName, y: other.LastName) && EqualityComparer<string>.Default.Equals(x: Name, y: other.Name);


		/// <summary>
		/// Shows both identifiers, the FirmCentral Id and the PrismGuid, so two users with the same
		/// display name can still be told apart in the debugger.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder: Builder).Id.Add(value: new[]
			                                                                   {
				                                                                   Id, PrismGuid
			                                                                   })
			       .Data.Add(value: Name);
	}
}
