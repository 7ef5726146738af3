/*
 * Describes a date at day, date or month granularity and turns it into display text. Name picks a
 * label by Kind: relative words for recent days, a month-day-weekday pattern for dates, and month
 * and year for months. Value passes Ticks through FormatBytes, a static helper that scales a count
 * by powers of 1024. Both getters return null when their feature flag is on.
 */
namespace Formatting {
    using System;
    using IENd6v7K4C6Eo5mFVfs;
    using Features;
    public partial class DateValue {
        public long Ticks;
        public DateKind Kind;
        public int Year;
        public byte Month;
        public byte Day;
        /// <summary>
        /// The three- and four-argument forms chain to the five-argument constructor, passing Day 0
        /// where it is absent and 0 as the last argument.
        /// </summary>
        public DateValue(DateKind state, int theYear, byte theMonth) : this(state, theYear, theMonth, (byte)0, 0) {
        }
        public DateValue(DateKind state, int theYear, byte theMonth, byte theDay) : this(state, theYear, theMonth, theDay, 0) {
        }
        [DoNotObfuscate]
        public string Name {
            get {
                string objectName = string.Empty;
                // When flag 1152 is on, no label is built and null is returned instead of text.
                if (FeatureFlags.Dr3wRZo2E(1152)) {
                    return null;
                }
                switch (this.Kind) {
                    // The whole date is compared with today's, so only today reads "Today" and
                    // only the day before reads "Yesterday". A Day of 0 yields an empty label.
                    case DateKind.Day:
                        if (this.Day > 0) {
                            // Uses the local clock, so Today and Yesterday shift with the
                            // machine's time zone.
                            DateTime curDate = DateTime.Now.Date;
                            DateTime date1 = new DateTime(this.Year, this.Month, this.Day);
                            if (date1 == curDate) {
                                objectName = "Today";
                            } else if (date1.AddDays(1) == curDate) {
                                objectName = "Yesterday";
                            } else {
                                objectName = date1.ToString("MMM dd     dddd");
                            }
                        }
                        break;
                    case DateKind.Date:
                        // Unlike the Day case, Day is not checked here, so a Day of 0 makes the
                        // DateTime constructor throw.
                        DateTime date4 = new DateTime(this.Year, this.Month, this.Day);
                        objectName = date4.ToString("MMM dd     dddd");
                        break;
                    case DateKind.Month:
                        // Day is ignored and the first of the month is used instead, but a Month
                        // outside 1 to 12 still throws.
                        DateTime date3 = new DateTime(this.Year, this.Month, 1);
                        objectName = date3.ToString("MMM yyyy");
                        break;
                    default:
                        objectName = string.Empty;
                        break;
                }
                return objectName;
            }
        }
        [DoNotObfuscate]
        public string Value {
            get {
                string objectValue = FormatBytes(this.Ticks);
                return objectValue;
            }
        }
        public static string FormatBytes(long theFileSize) {
            string theSize = null;
            if (!FeatureFlags.Dr3wRZo2E(1156)) {
                // Zero is shown in megabytes, not bytes, and negative values fall into the Bytes
                // branch.
                if (theFileSize == 0) {
                    theSize = "0.00 MB";
                } else if (theFileSize < 1024) {
                    theSize = string.Format("{0} Bytes", theFileSize);
                } else if (theFileSize >= 1024 && theFileSize < 1048576) {
                    // For example, 1536 gives 1536 / 1024.0 = 1.5, formatted as 1.50 KB.
                    theSize = String.Format("{0:0.00} KB", (theFileSize / 1024.0));
                } else if (theFileSize >= 1048576 && theFileSize < 1073741824) {
                    theSize = String.Format("{0:0.00} MB", ((theFileSize / 1024.0) / 1024.0));
                } else if (theFileSize >= 1073741824 && theFileSize < 1099511627776) {
                    theSize = String.Format("{0:0.00} GB", (((theFileSize / 1024.0) / 1024.0) / 1024.0));
                } else if (theFileSize >= 1099511627776) {
                    theSize = String.Format("{0:0.00} TB", ((((theFileSize / 1024.0) / 1024.0) / 1024.0) / 1024.0));
                }
            }
            return theSize;
        }
    }
}
