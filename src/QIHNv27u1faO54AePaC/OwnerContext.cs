namespace QIHNv27u1faO54AePaC {
    /// <summary>
    /// The periods the download statistics can show.
    /// </summary>
    public enum OwnerContext {
        Today,
        Yesterday,
        ThisMonth,
        LastMonth,
        ThisYear,
        LastYear
    }
}
