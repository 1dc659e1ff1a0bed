namespace LightSwitchApplication.Implementation
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using Microsoft.LightSwitch.ServerGenerated.Implementation;
    
    /// <summary>
    /// Provides access to RangeDataBaseData entities.
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class RangeDataBaseDataDataService : DataService<RangeDataBaseData>
    {
        /// <summary>
        /// Constructs a new RangeDataBaseData service.
        /// </summary>
        public RangeDataBaseDataDataService()
            : base()
        {
        }
    
        /// <summary>
        /// Retrieves a new RangeDataBaseData service connected to the same connection as the provided parent data workspace.
        /// </summary>
        /// <param name="dataWorkspace">Data workspace to retrieve this service from.</param>
        /// <returns>A new RangeDataBaseData service connected to the same connection as the provided parent data workspace.</returns>
        protected override Microsoft.LightSwitch.IDataService GetDataService(Microsoft.LightSwitch.IDataWorkspace dataWorkspace)
        {
            return ((global::LightSwitchApplication.DataWorkspace)(dataWorkspace)).RangeDataBaseData;
        }
    }
}
