// This C# file has been generated.  Do not modify its contents here.  It is automatically replaced when the project is rebuilt.

namespace LightSwitchApplication.Implementation
{
    using System.CodeDom.Compiler;
    using System.ComponentModel.Composition;
    using System.Diagnostics;
    using Microsoft.LightSwitch.Internal;
    using Microsoft.LightSwitch.ServerGenerated.Implementation;

    /// <summary>
    /// Factory to create data service implementations.
    /// </summary>
    [Export(typeof(IDataServiceFactory)), PartCreationPolicy(CreationPolicy.Shared), DebuggerNonUserCode, GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    public class __DataServiceFactory : DataServiceFactory
    {
        #region Methods
    
        /// <summary>
        /// Creates an instance of the service with the specified name.
        /// </summary>
        /// <param name="dataServiceType">Type of the service to create.</param>
        /// <returns>Created data service.</returns>
        /// <exception cref="System.ArgumentNullException">Missing service type.</exception>
        /// <exception cref="System.ArgumentException">Service name not supported.</exception>
        protected override global::Microsoft.LightSwitch.IDataService CreateDataService(global::System.Type dataServiceType)
        {
            // Exact type comparison: a subclass of a listed service does not match here and falls
            // through to the base factory.
            if ((dataServiceType == typeof(global::LightSwitchApplication.ApplicationDataService)))
            {
                return new global::LightSwitchApplication.ApplicationDataService();
            }
            // Each of the four data sources is matched in turn; a new data source needs a branch
            // here and a matching one in CreateDataServiceImplementation.
            if ((dataServiceType == typeof(global::LightSwitchApplication.RangeDataBaseDataService)))
            {
                return new global::LightSwitchApplication.RangeDataBaseDataService();
            }
            if ((dataServiceType == typeof(global::LightSwitchApplication.ChartDatabaseDataService)))
            {
                return new global::LightSwitchApplication.ChartDatabaseDataService();
            }
            if ((dataServiceType == typeof(global::LightSwitchApplication.TestdataService)))
            {
                return new global::LightSwitchApplication.TestdataService();
            }
            // Types not listed go to the base factory, which per the documented contract throws on
            // a null or unsupported type.
            return base.CreateDataService(dataServiceType);
        }
        
        /// <summary>
        /// Performs extension point logic to construct a data service operations implementation.
        /// </summary>
        /// <typeparam name="TDataService">Data service type.</typeparam>
        /// <param name="dataService">Data service.</param>
        /// <returns>Data service implementation, or null if no implementation was created.</returns>
        protected override global::Microsoft.LightSwitch.Internal.IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService)
        {
            // These checks must cover the same four services as CreateDataService, so every
            // service that can be created also gets its operations implementation.
            if ((typeof(TDataService) == typeof(global::LightSwitchApplication.ApplicationDataService)))
            {
                // The service is passed as the IDataService the implementation wraps; the
                // implementation then creates its object context from the embedded model metadata.
                return new global::LightSwitchApplication.Implementation.ApplicationDataServiceImplementation(((global::Microsoft.LightSwitch.IDataService)(dataService)));
            }
            if ((typeof(TDataService) == typeof(global::LightSwitchApplication.RangeDataBaseDataService)))
            {
                return new global::LightSwitchApplication.Implementation.RangeDataBaseDataServiceImplementation(((global::Microsoft.LightSwitch.IDataService)(dataService)));
            }
            if ((typeof(TDataService) == typeof(global::LightSwitchApplication.ChartDatabaseDataService)))
            {
                return new global::LightSwitchApplication.Implementation.ChartDatabaseDataServiceImplementation(((global::Microsoft.LightSwitch.IDataService)(dataService)));
            }
            if ((typeof(TDataService) == typeof(global::LightSwitchApplication.TestdataService)))
            {
                return new global::LightSwitchApplication.Implementation.TestdataServiceImplementation(((global::Microsoft.LightSwitch.IDataService)(dataService)));
            }
            // Unmatched service types defer to the base class, which may return null when no
            // implementation applies.
            return base.CreateDataServiceImplementation<TDataService>(dataService);
        }
        #endregion
    }
}
