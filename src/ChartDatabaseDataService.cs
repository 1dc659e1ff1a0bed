namespace LightSwitchApplication
{
    using Microsoft.LightSwitch;

    /// <summary>
    /// The ChartDatabaseData data service.
    /// </summary>
    public class ChartDatabaseDataService : IDataService
    {
    }
}
