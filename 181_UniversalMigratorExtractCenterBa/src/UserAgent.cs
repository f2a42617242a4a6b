/*
 * Turns raw user records into user packet frames. GetItemsAsync pulls the records using the
 * resolved definition and its field list. ConvertItemAsync reads the mapped string and date fields
 * from each record and fills in any missing name parts. It then yields one frame, and only when
 * the user include is enabled. Both methods read Definition.Value, and conversion yields nothing
 * when that value or its Fields is null.
 */
namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class UserAgent : DefinitionAgentBase<Include_Any>
{
	required public Include_User Include_User {protected get; init;}
	required public ResolvedUserDefinitionCache Definition {protected get; init;}

	protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
		=> this.ExtractItemsAsync(this.Definition.Value, this.Definition.Fields, null, null, Token);

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
	{
		// Without a field map none of the lookups below can run, so the record produces no output.
		var Fields_ = this.Definition.Value?.Fields;
		if (Fields_ is null) yield break;

		string? ReferenceCode_ = Input.TryGetString(Fields_.ReferenceCode)
			.Coalesce();
		string? WorkEmail_ = Input.TryGetString(Fields_.WorkEmail)
			.Coalesce();
		string? Name_First_ = Input.TryGetString(Fields_.Name_First)
			.Coalesce();
		string? Name_Middle_ = Input.TryGetString(Fields_.Name_Middle)
			.Coalesce();
		string? Name_Last_ = Input.TryGetString(Fields_.Name_Last)
			.Coalesce();
		string? Name_ = Input.TryGetString(Fields_.Name)
			.Coalesce();
		string? WorkPhone_ = Input.TryGetString(Fields_.WorkPhone)
			.Coalesce();
		DateTimeOffset? CreatedAt_ = Input.TryGetDateTimeOffset(Fields_.Created_At);
		DateTimeOffset? UpdatedAt_ = Input.TryGetDateTimeOffset(Fields_.Updated_At);
		string? CreatedById = Input.TryGetString(Fields_.Created_By)
			.Coalesce();
		// A blank full name is rebuilt from the non-blank parts joined by spaces, so "Ann", null,
		// "Lee" gives "Ann Lee".
		if (Name_.IsBlank()) Name_ = new[] { Name_First_, Name_Middle_, Name_Last_ }.WhereIsNotBlank().JoinSpace();

		// The full name is parsed only when both first and last are blank, and each parsed part
		// fills only a blank slot, so a middle name already read is kept.
		if (Name_First_.IsBlank() && Name_Last_.IsBlank())
		{
			var NameParsed_ = Name_.Parse().AsPersonName().GetValue();
			if (Name_First_.IsBlank()) Name_First_ = NameParsed_.First;
			if (Name_Middle_.IsBlank()) Name_Middle_ = NameParsed_.MiddleString();
			if (Name_Last_.IsBlank()) Name_Last_ = NameParsed_.Last;
		}

		var Status = this.GetPacketStatus(Input, Fields_.ActiveStatus);

		if (Include_User.IsEnabled())
		{
			// Records without an ObjectId get a freshly generated id. The source keeps the
			// serialized input and its view URL alongside the mapped values.
			var Result = new Frame<UserPacket>
			{
				Original =
				{
					Status = Status,
					Id = Input.ObjectId ?? PacketId.New(),
					ReferenceCode = ReferenceCode_,
					FullName = Name_,
					FirstName = Name_First_,
					MiddleName = Name_Middle_,
					LastName = Name_Last_,
					Email = WorkEmail_,
					Phone = WorkPhone_,
					Created =
					{
						At = CreatedAt_,
						By = PolymorphicIds.FromUser(CreatedById),
					},
					Updated =
					{
						At = UpdatedAt_,
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = this.GetViewUrl(Input),
				},
			}
				.Create();

			yield return Result;
		}
	}
}
