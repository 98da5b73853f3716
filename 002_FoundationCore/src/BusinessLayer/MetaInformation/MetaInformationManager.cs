/*
 * Keeps an observable list of component meta information with at most one entry per component
 * name. UI bound to MetaInformation sees each accepted registration as it is added.
 */
namespace Foundation.Core.BusinessLayer.MetaInformation
{
    using System.Collections.ObjectModel;
    using System.Linq;

    public class MetaInformationManager : IMetaInformationManager
    {
        public ObservableCollection<MetaInformationData> MetaInformation { get; }

        public MetaInformationManager()
        {
            MetaInformation = new ObservableCollection<MetaInformationData>();
        }

        /// <summary>
        /// Names are compared with ordinal, case-sensitive Equals. A later entry with the same name
        /// is ignored even if its version differs.
        /// </summary>
        public void RegisterInformation(MetaInformationData metaInformationToRegister)
        {
            if (MetaInformation.Any(item => item.ComponentName.Equals(metaInformationToRegister.ComponentName)))
            {
                return;
            }

            MetaInformation.Add(metaInformationToRegister);
        }
    }
}
