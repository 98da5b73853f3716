/*
 * Contract for a service exposing an observable list of debug view items and registering more.
 */
namespace Foundation.Core.BusinessLayer.Manager.DebugItems
{
    using System.Collections.ObjectModel;

    public interface IDebugViewItemService
    {
        ObservableCollection<DebugViewItem> Options { get; }

        bool ShowRiskRelevantDebugViewItems { get; set; }

        void RegisterDebugViewItem(DebugViewItem itemToRegister);
    }
}
