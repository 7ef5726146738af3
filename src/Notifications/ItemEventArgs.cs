/*
 * Event data exposing a single line item, which no member here assigns.
 */
namespace Notifications {
    using System;
    using oSJTR8RC66lsnC1nhjx;
    public class ItemEventArgs : EventArgs {
        private LineItem item;
        public LineItem GetItem() {
            return this.item;
        }
    }
}
