namespace LightSwitchApplication.Implementation
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Diagnostics;
    using System.Runtime.Serialization;

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("Microsoft.LightSwitch.BuildTasks.CodeGen", "12.1.0.0")]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="LightSwitchApplication", Name="Table_1Item")]
    [global::System.Serializable()]
    public class Table_1Item : EntityObject, global::LightSwitchApplication.Table_1Item.DetailsClass.IImplementation, global::Microsoft.LightSwitch.Internal.IEntityImplementation
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Table_1Item object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static Table_1Item CreateTable_1Item(int id)
        {
            Table_1Item table_1Item = new Table_1Item();
            table_1Item.Id = id;
            return table_1Item;
        }
        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    this.ReportPropertyChanging("Id");
                    this._Id = value;
                    this.ReportPropertyChanged("Id");
                }
            }
        }
        private int _Id;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTime> xName
        {
            get
            {
                return this._xName;
            }
            set
            {
                this.ReportPropertyChanging("xName");
                this._xName = value;
                this.ReportPropertyChanged("xName");
            }
        }
        private global::System.Nullable<global::System.DateTime> _xName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string yName
        {
            get
            {
                return this._yName;
            }
            set
            {
                this.ReportPropertyChanging("yName");
                this._yName = value;
                this.ReportPropertyChanged("yName");
            }
        }
        private string _yName;

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (this.__host != null)
            {
                this.__host.RaisePropertyChanged(propertyName);
            }
        }
    
        Microsoft.LightSwitch.Internal.IEntityImplementationHost global::Microsoft.LightSwitch.Internal.IEntityImplementation.Host
        {
            get { return this.__host; }
        }

        void global::Microsoft.LightSwitch.Internal.IEntityImplementation.Initialize(Microsoft.LightSwitch.Internal.IEntityImplementationHost host)
        {
            this.__host = host;
        }
        
        private Microsoft.LightSwitch.Internal.IEntityImplementationHost __host;
        #endregion
    }
}
