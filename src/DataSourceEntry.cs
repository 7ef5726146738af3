public abstract class DataSourceEntry : DataSourceProvider
{
}
