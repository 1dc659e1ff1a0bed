namespace LightSwitchApplication.Implementation
{
    using System.Data.Entity.Core.Objects;
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class ApplicationData : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// Initializes a new ApplicationData object using the connection string found in the 'ApplicationData' section of the application configuration file.
        /// </summary>
        public ApplicationData() : 
                base("name=ApplicationData", "ApplicationData")
        {
        }
    
        /// <summary>
        /// Initialize a new ApplicationData object.
        /// </summary>
        public ApplicationData(string connectionString) : 
                base(connectionString, "ApplicationData")
        {
        }
    
        /// <summary>
        /// Initialize a new ApplicationData object.
        /// </summary>
        public ApplicationData(global::System.Data.Entity.Core.EntityClient.EntityConnection connection) : 
                base(connection, "ApplicationData")
        {
        }
        #endregion

        #region ObjectSet Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Range> Ranges
        {
            // The set is created lazily on first access and then reused, so repeated reads return
            // the same ObjectSet instance.
            get
            {
                // No locking here; an ObjectContext and its sets are meant for a single thread at
                // a time.
                if ((this._Ranges == null))
                {
                    // "Ranges" must match the entity set name in the ApplicationData model
                    // metadata, or creation fails at run time.
                    this._Ranges = base.CreateObjectSet<Range>("Ranges");
                }
                return this._Ranges;
            }
        }
        private ObjectSet<Range> _Ranges;
        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Ranges EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToRanges(Range range)
        {
            // The entity is only marked Added; it is written when SaveChanges runs on this
            // context.
            base.AddObject("Ranges", range);
        }
        #endregion
    }
}
