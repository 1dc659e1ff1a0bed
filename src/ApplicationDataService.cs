namespace LightSwitchApplication
{
    using Microsoft.LightSwitch;

    /// <summary>
    /// The ApplicationData data service.
    /// </summary>
    public class ApplicationDataService : IDataService
    {
    }
}
