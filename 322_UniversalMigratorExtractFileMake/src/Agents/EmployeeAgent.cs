/*
 * Converts each employee record into one user packet frame when user output is enabled. Name parts
 * and email are read from the employee's linked contact, found through the contact converter and
 * the email-address cache. Both stay empty unless that contact resolves to a person.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents;

internal class EmployeeAgent : Agent<Employee, Include_Any>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Employee Input, QueryExtractorInputContext InputContext)
	{
		var id = Input.Id.NotNull();

		if (Include_User.IsEnabled())
		{
			#region Transition

			// These defaults keep every name and email field an empty string rather than null for
			// employees whose contact is not a person.
			var prefix = string.Empty;
			var firstName = string.Empty;
			var middleName = string.Empty;
			var lastName = string.Empty;
			var suffix = string.Empty;
			var name = string.Empty;
			var email = string.Empty;

			var contact = Converter.ResolveToContact(Input.ContactId);

			if (Converter.ResolveToEntity(Input.ContactId) is Person person)
			{
				prefix = person.Name_Prefix;
				firstName = person.Name_First;
				middleName = person.Name_Middle;
				lastName = person.Name_Last;
				suffix = person.Name_Suffix;
				// Only non-blank parts are joined with single spaces, so first "Ann", middle "",
				// last "Lee" gives "Ann Lee". Prefix and suffix are left out of the full name.
				name = new[] { firstName, middleName, lastName }.WhereIsNotBlank().JoinSpace();

				// A missing address record or value falls back to an empty email.
				email = EmailAddresses.ById.TryGetValue(contact?.ContactEmailAddressId, null)?.Value
					?? string.Empty;
			}

			#endregion

			yield return
				new Frame<UserPacket>
				{
					Original =
					{
						Status = Input.IsActive
							? PacketStatus.Active
							: PacketStatus.Deactivated,
						Id = id,
						FullName = name,
						Prefix = prefix,
						FirstName = firstName,
						MiddleName = middleName,
						LastName = lastName,
						Suffix = suffix,
						Email = email
					}
				}
				.WithMeta(Input, MetaResolver)
				.Create();
		}
	}

	public required ContactToEntityConverter Converter { protected get; init; }

	public required ContactEmailAddressCache EmailAddresses { protected get; init; }

	public required Include_User Include_User { protected get; init; }
}
