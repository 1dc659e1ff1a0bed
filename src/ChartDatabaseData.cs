namespace LightSwitchApplication.Implementation
{
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class ChartDatabaseData : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new ChartDatabaseData object using the connection string found in the 'ChartDatabaseData' section of the application configuration file.
        /// </summary>
        public ChartDatabaseData() : 
                base("name=ChartDatabaseData", "ChartDatabaseData")
        {
        }
    
        /// <summary>
        /// Initialize a new ChartDatabaseData object.
        /// </summary>
        public ChartDatabaseData(string connectionString) : 
                base(connectionString, "ChartDatabaseData")
        {
        }
    
        /// <summary>
        /// Initialize a new ChartDatabaseData object.
        /// </summary>
        public ChartDatabaseData(global::System.Data.Entity.Core.EntityClient.EntityConnection connection) : 
                base(connection, "ChartDatabaseData")
        {
        }
        #endregion

        #region ObjectSet Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Table1> Tables
        {
            // The set is built on first read and kept for the life of this context, so every
            // caller shares one ObjectSet bound to this context.
            get
            {
                // Not locked; ObjectContext is not thread-safe, so a context and its sets should
                // be used from one thread only.
                if ((this._Tables == null))
                {
                    // "Tables" must match the entity set name in the ChartDatabaseData model
                    // metadata, or creation fails at run time.
                    this._Tables = base.CreateObjectSet<Table1>("Tables");
                }
                return this._Tables;
            }
        }
        private ObjectSet<Table1> _Tables;
        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Tables EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTables(Table1 table1)
        {
            // Adds the entity in the Added state; nothing reaches the database until SaveChanges
            // is called on this context.
            base.AddObject("Tables", table1);
        }
        #endregion
    }
}
