/*
 * Event data for a list change, carrying a change set, the affected line items and a reset flag.
 */
namespace Documents {
    using System;
    using System.Collections.Generic;
    using oSJTR8RC66lsnC1nhjx;
    using z;
    public class ListChangedEventArgs : EventArgs {
        private ChangeSet changeSet;
        private IList<LineItem> changedItems;
        public bool IsReset;
        /// <summary>
        /// Nothing in this class assigns the change set, while SetChangedItems replaces the items.
        /// </summary>
        public ChangeSet GetChangeSet() {
            return this.changeSet;
        }
        public IList<LineItem> GetChangedItems() {
            return this.changedItems;
        }
        public void SetChangedItems(IList<LineItem> value) {
            this.changedItems = value;
        }
    }
}
