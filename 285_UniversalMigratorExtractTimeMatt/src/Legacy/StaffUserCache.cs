/*
 * Merges staff records and user accounts into one StaffUser set keyed by id. Each staff record
 * first becomes an entry with no user details. Each group of users sharing initials is then
 * matched to staff with those initials. A one-to-one match with non-blank initials fills that
 * staff entry's user fields; otherwise each user becomes its own entry keyed by user id. After
 * loading, lookups by user name and by initials are built.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy;


internal class StaffUserCache : AsyncDictionary<string, StaffUser>
{
	public required UsersByInitials UsersByInitials { protected get; init; }
	public required StaffCache Staff { protected get; init; }
	public ILookup<string, StaffUser> ByUserName { get; private set; } = ILookups<string, StaffUser>.Empty;
	public ILookup<string, StaffUser> ByInitials { get; private set; } = ILookups<string, StaffUser>.Empty;

	protected override async Task InitializeAsync()
	{
		// Base loading must finish first, since both lookups read Values.
		await base.InitializeAsync();

		ByUserName = Values.ToLookup(x => x.UserName);
		ByInitials = Values.ToLookup(x => x.Initials.Coalesce());
	}

	protected override IAsyncEnumerable<StaffUser> GetValuesAsync()
	{
		Dictionary<string, StaffUser> Values = new();

		foreach (var Staff in this.Staff.Values)
		{
			Values[Staff.Id] = new StaffUser
			{
				Id = Staff.Id,
				StaffId = Staff.Id,
				UserId = string.Empty,
				UserName = string.Empty,
				Email = string.Empty,
				IsActive = Staff.IsEnabled,
				FirstName = Staff.FirstName,
				MiddleName = Staff.MiddleName,
				LastName = Staff.LastName,
				Phone = Staff.Phone1,
				Initials = Staff.Initials,
				Created_At_Local = Staff.Created_At_Local,
				Updated_At_Local = Staff.Updated_At_Local,
			};
		}

		// Groups staff by initials so each user group can find its candidate staff.
		var Array = Values.Values.ToLookup(x => x.Initials);

		foreach (var (Id, Users) in UsersByInitials.ByIds)
		{
			var Staff = Array[Id.Coalesce()].ToList();

			// Users whose primary staff initials equal their user name rank first, and ties go to
			// the earliest created.
			var Users1 = Users.Select(x => new
			{
				x,
				Point1 = x.Primary_Staff_Initials.Coalesce() == x.UserName ? 10 : 0
			})
			.Select(a => new { a, Points = a.Point1 })
			.OrderByDescending(a => a.Points)
			.ThenBy(a => a.a.x.Created_At_Local)
			.Select(a => a.a.x)
			.ToList();

			// Example: initials "AB" with one staff record and one user merges them. Two users
			// with "AB" add two separate user entries and leave the staff entry without user
			// details.
			if (Staff.Count == 1
				&& Users1.Count == 1
				&& Id.IsNotBlank())
			{
				var Staff1 = Staff.First();
				var Users2 = Users1.First();

				Values[Staff1.Id] = Staff1 with
				{
					UserId = Users2.Id,
					UserName = Users2.UserName,
					Email = Users2.Email
				};
			}
			else
			{
				foreach (var User in Users1)
				{
					Values[User.Id] = new StaffUser
					{
						Id = User.Id,
						UserId = User.Id,
						UserName = User.UserName,
						Email = User.Email,
						FirstName = User.FirstName,
						MiddleName = User.MiddleName,
						LastName = User.LastName,
						Initials = User.Primary_Staff_Initials.Coalesce(),
						IsActive = User.O_Name01 == 0,
						Phone = string.Empty,
						StaffId = string.Empty,
						Created_At_Local = User.Created_At_Local,
						Updated_At_Local = User.Updated_At_Local
					};
				}
			}
		}

		return Values.Values.ToAsyncEnumerable();
	}
}
