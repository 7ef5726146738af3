namespace c
{
    internal class ConnectionMonitor
    {
    }
}
