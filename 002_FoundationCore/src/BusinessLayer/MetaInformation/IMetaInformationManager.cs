/*
 * Exposes an observable list of meta information and a method for registering more entries.
 */
namespace Foundation.Core.BusinessLayer.MetaInformation
{
    using System.Collections.ObjectModel;

    public interface IMetaInformationManager
    {
        ObservableCollection<MetaInformationData> MetaInformation { get; }

        void RegisterInformation(MetaInformationData metaInformationToRegister);
    }
}
