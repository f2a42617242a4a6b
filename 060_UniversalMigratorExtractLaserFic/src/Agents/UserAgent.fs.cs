/*
 * Turns each legacy user into a UserPacket frame when Include_User is enabled. On Windows it first
 * tries to translate the stored SID to an NT account name; if translation fails or gives no
 * account, UserName stays empty. Off Windows the name is always empty.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.LaserFiche.Agents
{
	internal class UserAgent : Agent<User, Include_Any>
	{
		public required Include_User Include_User
		{
			protected get;
			init;
		}

		protected override async IAsyncEnumerable<object> ConvertItemAsync(User Input, QueryExtractorInputContext InputContext)
		{
			// The id is mapped before the flag check, so GetUserId runs for every user even when
			// nothing is emitted.
			var Id = GetUserId(Input.Id);

			if (FlagOptions.IsEnabled(Include_User, false))
			{
				var UserName = "";

				if (OperatingSystem.IsWindows())
				{
					Exception? Error = null;
					try
					{
						// Input.Sid is read as a binary SID starting at offset 0.
						if (new SecurityIdentifier(Input.Sid, 0).Translate(typeof(NTAccount)) is NTAccount Account)
						{
							UserName = Account.Value;
						}

						using var Context = new PrincipalContext(ContextType.Domain);
					}
					catch (IdentityNotMappedException ex)
					{
						// A SID with no matching account is not treated as an error; UserName
						// simply stays empty.
						ObjectExtensions.Ignore(ex);
					}
					catch (Exception ex)
					{
						ObjectExtensions.Ignore(ex);
						// Other failures are captured rather than thrown and are yielded into the
						// output sequence ahead of the frame.
						Error = ex;
					}

					yield return Error!;
				}

				var Frame = new Frame<UserPacket>();
				Frame.Original.Id = Id;
				Frame.Original.UserName = UserName;

				yield return FrameExtensions.Create(Frame);
			}
		}
	}
}
