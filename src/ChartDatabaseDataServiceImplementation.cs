namespace LightSwitchApplication.Implementation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Core.Objects;
    using System.Diagnostics;
    using System.Reflection;
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Internal;
    using Microsoft.LightSwitch.ServerGenerated.Implementation;

    /// <summary>
    /// Provides access to ChartDatabaseData entities.
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class ChartDatabaseDataServiceImplementation : global::Microsoft.LightSwitch.ServerGenerated.Implementation.DataServiceImplementation<global::LightSwitchApplication.Implementation.ChartDatabaseData>
    {
        #region Constructor
    
        /// <summary>
        /// Constructs a new ChartDatabaseData service.
        /// </summary>
        /// <param name="dataService">Data service to use for underlying data operations.</param>
        public ChartDatabaseDataServiceImplementation(global::Microsoft.LightSwitch.IDataService dataService)
            : base(dataService)
        {
        }
        #endregion

        #region Entity Instantiation
        
        /// <summary>
        /// Construct a default instance of the given entity type.
        /// </summary>
        /// <param name="type">Type of entity to instantiate.</param>
        /// <returns>Instantiated entity object.</returns>
        protected override object CreateObject(Type type)
        {
            if ((type == typeof(global::LightSwitchApplication.Implementation.Table1)))
            {
                return new global::LightSwitchApplication.Implementation.Table1();
            }
            return base.CreateObject(type);
        }
        #endregion

        #region Entity Implementation

        /// <summary>
        /// Construct a new instance of the ChartDatabaseData service context with entity connection string.
        /// </summary>
        /// <returns>ChartDatabaseData service context instance.</returns>
        protected override global::LightSwitchApplication.Implementation.ChartDatabaseData CreateObjectContext()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            string rootResourceName = assembly.GetName().Name;
            string entityConnectionName = "ChartDatabaseData";
            string metadataSuffix = "res://" + rootResourceName + "/ChartDatabaseData.csdl|res://" + rootResourceName + "/ChartDatabaseData.ssdl|res://" + rootResourceName + "/ChartDatabaseData.msl";
            return new global::LightSwitchApplication.Implementation.ChartDatabaseData(this.GetEntityConnectionString(entityConnectionName, metadataSuffix, "System.Data.SqlClient", true));
        }

        /// <summary>
        /// Instantiate entity implementation for a service entity.
        /// </summary>
        /// <typeparam name="T">Entity type.</typeparam>
        /// <returns>Entity implementation object, or null if not applicable.</returns>
        protected override global::Microsoft.LightSwitch.Internal.IEntityImplementation CreateEntityImplementation<T>()
        {
            if ((typeof(T) == typeof(global::LightSwitchApplication.Table1)))
            {
                return new global::LightSwitchApplication.Implementation.Table1();
            }
            return null;
        }
        #endregion
    }
}
