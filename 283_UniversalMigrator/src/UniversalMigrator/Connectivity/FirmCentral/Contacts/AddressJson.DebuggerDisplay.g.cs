// ReSharper disable All
namespace UniversalMigrator.Connectivity.FirmCentral.Contacts
{
    public partial record AddressJson
    {
        #region DebuggerDisplay Support

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            return
                base.GetDebuggerDisplayBuilder(Builder)
                    .Id.Add(Id)
                    .Data.Add(AddressLine1)
                    .Type.Add(this.AddressType)
                    .Status.IsDefault(IsPrimary.GetValueOrDefault());
        }


        #endregion
    }
}
