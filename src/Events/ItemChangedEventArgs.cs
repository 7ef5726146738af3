/*
 * Event data for one item change: the old and new item with their indexes, plus row and column
 * counts. The setters are internal, so only code in the same assembly fills these values, while
 * any handler can write IsCancelled.
 */
namespace Events {
    using System;
    using PU6AJIbTEfQgWvnjhkm;
    public class ItemChangedEventArgs : EventArgs {
        /// <summary>
        /// A public field rather than an accessor pair, so any subscriber can set it.
        /// </summary>
        public bool IsCancelled;
        private ItemWrapper oldItem;
        /// <summary>
        /// Indexes are 0 until set, which is also a valid position, so 0 alone does not show
        /// whether a value was supplied.
        /// </summary>
        private int oldIndex;
        private int newIndex;
        private ItemWrapper newItem;
        private int rowCount;
        private int columnCount;
        public ItemWrapper GetOldItem() {
            return this.oldItem;
        }
        internal void SetOldItem(ItemWrapper value) {
            this.oldItem = value;
        }
        public int GetOldIndex() {
            return this.oldIndex;
        }
        internal void SetOldIndex(int value) {
            this.oldIndex = value;
        }
        public int GetNewIndex() {
            return this.newIndex;
        }
        internal void SetNewIndex(int value) {
            this.newIndex = value;
        }
        public ItemWrapper GetNewItem() {
            return this.newItem;
        }
        internal void SetNewItem(ItemWrapper value) {
            this.newItem = value;
        }
        public int GetRowCount() {
            return this.rowCount;
        }
        internal void SetRowCount(int value) {
            this.rowCount = value;
        }
        public int GetColumnCount() {
            return this.columnCount;
        }
        internal void SetColumnCount(int value) {
            this.columnCount = value;
        }
    }
}
