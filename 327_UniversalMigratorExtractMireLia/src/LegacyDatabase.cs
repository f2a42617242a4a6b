/*
 * Registers one list function for each legacy row type in an invoker collection, which the
 * GetSources override hands to the base database class. Each entry pairs a row type with that
 * type's static ListAsync.
 */
namespace UniversalMigrator.Extract.MireLia;

/// <summary>
/// Keeps no state of its own; all behaviour beyond this registration list lives in
/// LegacyDatabaseBase.
/// </summary>
internal class LegacyDatabase : System.Threading.Tasks.LegacyDatabaseBase
{
	/// <summary>
	/// Builds a new invoker collection on every call and fills it with 17 registrations, one per
	/// legacy row type.
	/// </summary>
	protected override System.Threading.Tasks.LegacyDatabaseInvokers GetSources()
	{
		System.Threading.Tasks.LegacyDatabaseInvokers obj = new System.Threading.Tasks.LegacyDatabaseInvokers();
		// The explicit cast to PolymorphicDatabaseInvokerFunc fixes the delegate type, so each
		// method group ListAsync binds to the same type argument that is passed to Add. Every
		// following line repeats this pattern with another row type.
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.ActivityTime?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.ActivityTime?>)global::UniversalMigrator.Extract.MireLia.Legacy.ActivityTime.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.ActivityTimeCategory?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.ActivityTimeCategory?>)global::UniversalMigrator.Extract.MireLia.Legacy.ActivityTimeCategory.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Calendar?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Calendar?>)global::UniversalMigrator.Extract.MireLia.Legacy.Calendar.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Communication?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Communication?>)global::UniversalMigrator.Extract.MireLia.Legacy.Communication.ListAsync);
		// Code, Memo, RateClass, User and UserType are also the element types of the caches that
		// Agent's lookup helpers search.
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Code?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Code?>)global::UniversalMigrator.Extract.MireLia.Legacy.Code.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Contact?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Contact?>)global::UniversalMigrator.Extract.MireLia.Legacy.Contact.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Document?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Document?>)global::UniversalMigrator.Extract.MireLia.Legacy.Document.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.DocumentCategory?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.DocumentCategory?>)global::UniversalMigrator.Extract.MireLia.Legacy.DocumentCategory.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Matter?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Matter?>)global::UniversalMigrator.Extract.MireLia.Legacy.Matter.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.MatterParticipatingContact?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.MatterParticipatingContact?>)global::UniversalMigrator.Extract.MireLia.Legacy.MatterParticipatingContact.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.MatterParticipatingUser?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.MatterParticipatingUser?>)global::UniversalMigrator.Extract.MireLia.Legacy.MatterParticipatingUser.ListAsync);
		// Memo rows are matched by table, name and parent id in Agent.GetMemo_ByTableAndName, not
		// by a reference code.
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Memo?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Memo?>)global::UniversalMigrator.Extract.MireLia.Legacy.Memo.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.Note?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.Note?>)global::UniversalMigrator.Extract.MireLia.Legacy.Note.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.RateClass?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.RateClass?>)global::UniversalMigrator.Extract.MireLia.Legacy.RateClass.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.RateClassRelatedMatter?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.RateClassRelatedMatter?>)global::UniversalMigrator.Extract.MireLia.Legacy.RateClassRelatedMatter.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.User?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.User?>)global::UniversalMigrator.Extract.MireLia.Legacy.User.ListAsync);
		obj.Add<global::UniversalMigrator.Extract.MireLia.Legacy.UserType?>((System.Threading.Tasks.PolymorphicDatabaseInvokerFunc<global::UniversalMigrator.Extract.MireLia.Legacy.UserType?>)global::UniversalMigrator.Extract.MireLia.Legacy.UserType.ListAsync);
		// Support for a new row type means adding one more Add line, with the same cast, before
		// this return.
		return obj;
	}
}
