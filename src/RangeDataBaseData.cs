namespace LightSwitchApplication.Implementation
{
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class RangeDataBaseData : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new RangeDataBaseData object using the connection string found in the 'RangeDataBaseData' section of the application configuration file.
        /// </summary>
        public RangeDataBaseData() : 
                base("name=RangeDataBaseData", "RangeDataBaseData")
        {
        }
    
        /// <summary>
        /// Initialize a new RangeDataBaseData object.
        /// </summary>
        public RangeDataBaseData(string connectionString) : 
                base(connectionString, "RangeDataBaseData")
        {
        }
    
        /// <summary>
        /// Initialize a new RangeDataBaseData object.
        /// </summary>
        public RangeDataBaseData(global::System.Data.Entity.Core.EntityClient.EntityConnection connection) : 
                base(connection, "RangeDataBaseData")
        {
        }
        #endregion

        #region ObjectSet Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Table> Tables
        {
            // The set is built once on first read and cached, so all callers of this context share
            // one ObjectSet.
            get
            {
                // Not guarded by a lock; a context and its sets should stay on one thread.
                if ((this._Tables == null))
                {
                    // "Tables" must equal the entity set name in the RangeDataBaseData model
                    // metadata, or creation fails at run time.
                    this._Tables = base.CreateObjectSet<Table>("Tables");
                }
                return this._Tables;
            }
        }
        private ObjectSet<Table> _Tables;
        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Tables EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTables(Table table)
        {
            // Adds the entity in the Added state; it is stored only when SaveChanges runs on this
            // context.
            base.AddObject("Tables", table);
        }
        #endregion
    }
}
