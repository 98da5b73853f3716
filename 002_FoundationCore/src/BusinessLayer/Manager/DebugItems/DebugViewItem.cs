/*
 * A named entry in the debug view that holds the action to run when it is opened. Risk-relevant
 * entries can be hidden by DebugViewItemService.
 */
namespace Foundation.Core.BusinessLayer.Manager.DebugItems
{
    using System;

    public class DebugViewItem
    {
        public string Title { get; set; }

        public bool IsRiskRelevant { get; set; }

        public Action Open { get; set; }

        public static DebugViewItem From(string title, bool isRiskRelevant, Action open)
        {
            return new DebugViewItem
            {
                Title = title,
                IsRiskRelevant = isRiskRelevant,
                Open = open
            };
        }

        /// <summary>
        /// IsRiskRelevant keeps its default of false here, so an item made with this overload is
        /// never hidden by the risk filter.
        /// </summary>
        public static DebugViewItem From(string title, Action open)
        {
            return new DebugViewItem
            {
                Title = title,
                Open = open
            };
        }
    }
}
