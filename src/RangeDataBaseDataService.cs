namespace LightSwitchApplication
{
    using Microsoft.LightSwitch;

    /// <summary>
    /// The RangeDataBaseData data service.
    /// </summary>
    public class RangeDataBaseDataService : IDataService
    {
    }
}
