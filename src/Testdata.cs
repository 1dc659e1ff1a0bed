namespace LightSwitchApplication.Implementation
{
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class Testdata : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new Testdata object using the connection string found in the 'Testdata' section of the application configuration file.
        /// </summary>
        public Testdata() : 
                base("name=Testdata", "Testdata")
        {
        }
    
        /// <summary>
        /// Initialize a new Testdata object.
        /// </summary>
        public Testdata(string connectionString) : 
                base(connectionString, "Testdata")
        {
        }
    
        /// <summary>
        /// Initialize a new Testdata object.
        /// </summary>
        public Testdata(global::System.Data.Entity.Core.EntityClient.EntityConnection connection) : 
                base(connection, "Testdata")
        {
        }
        #endregion

        #region ObjectSet Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Table_1Item> Table_1
        {
            // The set is built on first read and kept for the life of this context, so every
            // caller shares one ObjectSet bound to this context.
            get
            {
                // Not locked; ObjectContext is not thread-safe, so a context and its sets should
                // be used from one thread only.
                if ((this._Table_1 == null))
                {
                    // "Table_1" must match the entity set name in the Testdata model
                    // metadata, or creation fails at run time.
                    this._Table_1 = base.CreateObjectSet<Table_1Item>("Table_1");
                }
                return this._Table_1;
            }
        }
        private ObjectSet<Table_1Item> _Table_1;
        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Table_1 EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToTable_1(Table_1Item table_1Item)
        {
            // Adds the entity in the Added state; nothing reaches the database until SaveChanges
            // is called on this context.
            base.AddObject("Table_1", table_1Item);
        }
        #endregion
    }
}
