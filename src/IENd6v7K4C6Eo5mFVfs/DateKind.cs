namespace IENd6v7K4C6Eo5mFVfs {
    /// <summary>
    /// How a DateValue is labelled: a day of a month's list, a single date, or a month.
    /// </summary>
    public enum DateKind {
        Day,
        Date,
        Month,
        SingleDay = Date
    }
}
