namespace LightSwitchApplication
{
    using Microsoft.LightSwitch;
    using Microsoft.LightSwitch.Internal;

    /// <summary>
    /// The data services of one request, each created by the data service factory on first use.
    /// </summary>
    public class DataWorkspace : IDataWorkspace
    {
        private readonly IDataServiceFactory _factory;

        /// <summary>
        /// Constructs a new data workspace whose services come from the given factory.
        /// </summary>
        public DataWorkspace(IDataServiceFactory factory)
        {
            this._factory = factory;
        }

        /// <summary>
        /// The ApplicationData service of this workspace.
        /// </summary>
        public ApplicationDataService ApplicationData
        {
            get
            {
                if ((this._ApplicationData == null))
                {
                    this._ApplicationData = (ApplicationDataService)this._factory.CreateDataService(typeof(ApplicationDataService));
                }
                return this._ApplicationData;
            }
        }
        private ApplicationDataService _ApplicationData;

        /// <summary>
        /// The RangeDataBaseData service of this workspace.
        /// </summary>
        public RangeDataBaseDataService RangeDataBaseData
        {
            get
            {
                if ((this._RangeDataBaseData == null))
                {
                    this._RangeDataBaseData = (RangeDataBaseDataService)this._factory.CreateDataService(typeof(RangeDataBaseDataService));
                }
                return this._RangeDataBaseData;
            }
        }
        private RangeDataBaseDataService _RangeDataBaseData;

        /// <summary>
        /// The ChartDatabaseData service of this workspace.
        /// </summary>
        public ChartDatabaseDataService ChartDatabaseData
        {
            get
            {
                if ((this._ChartDatabaseData == null))
                {
                    this._ChartDatabaseData = (ChartDatabaseDataService)this._factory.CreateDataService(typeof(ChartDatabaseDataService));
                }
                return this._ChartDatabaseData;
            }
        }
        private ChartDatabaseDataService _ChartDatabaseData;

        /// <summary>
        /// The Testdata service of this workspace.
        /// </summary>
        public TestdataService Testdata
        {
            get
            {
                if ((this._Testdata == null))
                {
                    this._Testdata = (TestdataService)this._factory.CreateDataService(typeof(TestdataService));
                }
                return this._Testdata;
            }
        }
        private TestdataService _Testdata;
    }
}
