/*
 * Narrows the base extender arguments to one window model type and keeps a typed copy of it, so
 * Model returns TModel without a cast.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Common.IxroNo.Wpf
{
	public record MigrationWindowExtenderArgsBase<TModel>
		: MigrationWindowExtenderArgsBase
		where TModel: MainWindowModelBase
	{
		private readonly TModel typedModel;
		public override TModel Model { get => this.typedModel; }
		public MigrationWindowExtenderArgsBase(Framework.ILogger Logger, TModel Model) : base(Logger, Model) => this.typedModel = Model;
	}
}
