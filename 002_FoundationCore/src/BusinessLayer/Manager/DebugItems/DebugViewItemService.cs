/*
 * Collects debug view items in registration order and keeps only the first item for each title.
 * Options returns a filtered view of these items.
 */
namespace Foundation.Core.BusinessLayer.Manager.DebugItems
{
    using System.Collections.ObjectModel;
    using System.Linq;

    public class DebugViewItemService : IDebugViewItemService
    {
        private readonly ObservableCollection<DebugViewItem> _options;

        /// <summary>
        /// Each get builds a new collection. Adding to the returned collection does not register an
        /// item, and that collection does not raise change events for later registrations.
        /// Risk-relevant items appear only while ShowRiskRelevantDebugViewItems is true.
        /// </summary>
        public ObservableCollection<DebugViewItem> Options
        {
            get
            {
                return new ObservableCollection<DebugViewItem>(ShowRiskRelevantDebugViewItems ? _options.AsEnumerable() : _options.Where(x => !x.IsRiskRelevant));
            }
        }

        public bool ShowRiskRelevantDebugViewItems { get; set; }

        public DebugViewItemService()
        {
            _options = new ObservableCollection<DebugViewItem>();
        }

        /// <summary>
        /// Titles are compared with case-sensitive string equality. A second item with the same
        /// title is silently dropped, and the first registration stays.
        /// </summary>
        public void RegisterDebugViewItem(DebugViewItem itemToRegister)
        {
            if (_options.Any(item => item.Title == itemToRegister.Title))
            {
                return;
            }

            _options.Add(itemToRegister);
        }
    }
}
