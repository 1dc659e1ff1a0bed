namespace LightSwitchApplication
{
    using Microsoft.LightSwitch;

    /// <summary>
    /// The Testdata data service.
    /// </summary>
    public class TestdataService : IDataService
    {
    }
}
