namespace Services2
{
	internal static class ServiceHost
	{
		internal static void Initialize()
		{
		}
	}
}
