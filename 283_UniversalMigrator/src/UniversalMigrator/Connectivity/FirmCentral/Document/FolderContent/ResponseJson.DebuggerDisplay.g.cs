// ReSharper disable All
namespace UniversalMigrator.Connectivity.FirmCentral.Document.FolderContent
{
    public partial record ResponseJson
    {
        #region DebuggerDisplay Support

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            return
                base.GetDebuggerDisplayBuilder(Builder)
                    .Id.Add(ContainerId)
                    .Type.Add(ContainerType);
        }


        #endregion
    }
}
