namespace m1OZ1NjpHT2ByexubY1
{
    /// <summary>
    /// The shape of a CurvedMover's path.
    /// </summary>
    public enum Trajectory
    {
        /// <summary>
        /// Bends toward the corner level with the start and in line with the end.
        /// </summary>
        Centripetal
    }
}
