namespace Formatting {
    using IENd6v7K4C6Eo5mFVfs;
    public partial class DateValue {
        public DateValue(DateKind state, int theYear, byte theMonth, byte theDay, long theTicks) {
            this.Kind = state;
            this.Year = theYear;
            this.Month = theMonth;
            this.Day = theDay;
            this.Ticks = theTicks;
        }
    }
}
