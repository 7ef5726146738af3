namespace b82YeT71NYBb7HtPDBH
{
    /// <summary>
    /// Speeds as text in the display unit.
    /// </summary>
    public static class SpeedFormatting
    {
        /// <summary>
        /// The display units, in the order of the Display Unit menu.
        /// </summary>
        public enum SpeedUnitFormatter
        {
            KBps,
            Mbps,
            MBps
        }

        /// <summary>
        /// 524288 bytes/s gives "512.0 KB/s", "4.00 Mbps" or "0.50 MB/s".
        /// </summary>
        public static string FormatSpeed(double bytesPerSecond, SpeedUnitFormatter unit)
        {
            switch (unit)
            {
                case SpeedUnitFormatter.Mbps:
                    return string.Format("{0:0.00} Mbps", bytesPerSecond * 8d / 1048576d);
                case SpeedUnitFormatter.MBps:
                    return string.Format("{0:0.00} MB/s", bytesPerSecond / 1048576d);
                default:
                    return string.Format("{0:0.0} KB/s", bytesPerSecond / 1024d);
            }
        }

        public static string Format(double bytesPerSecond, SpeedUnitFormatter unit)
        {
            return FormatSpeed(bytesPerSecond, unit);
        }
    }
}
