/*
 * View state holding a page count, a current column and a palette entry. Its public getters pair
 * with internal setters, so only the defining assembly can change these values.
 */
namespace Settings2 {
    using v82uOPbswmqeNLMJuVU;
    using JxlAiAb2vpRL5LEY2L8;
    using DyN8ciuCf51NJ2e0GtR;
    public class SessionState : ViewBase {
        /// <summary>
        /// Starts at 0 until SetPageCount runs.
        /// </summary>
        private int pageCount;
        private ListColumn currentNode;
        private PaletteEntry palette;
        public int GetPageCount() {
            return this.pageCount;
        }
        internal void SetPageCount(int value) {
            this.pageCount = value;
        }
        public ListColumn GetCurrentNode() {
            return this.currentNode;
        }
        internal void SetCurrentNode(ListColumn value) {
            this.currentNode = value;
        }
        public PaletteEntry GetPalette() {
            return this.palette;
        }
        internal void SetPalette(PaletteEntry value) {
            this.palette = value;
        }
    }
}
