namespace LightSwitchApplication.Implementation
{
    using System;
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
    [EdmEntityType(NamespaceName="LightSwitchApplication", Name="Range")]
    [global::System.Serializable()]
    public class Range : EntityObject, global::LightSwitchApplication.Range.DetailsClass.IImplementation, global::Microsoft.LightSwitch.Internal.IEntityImplementation, global::Microsoft.LightSwitch.Internal.ICreatedModifiedPropertiesImplementation
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Range object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="xName">Initial value of the xName property.</param>
        /// <param name="yName">Initial value of the yName property.</param>
        /// <param name="rowVersion">Initial value of the RowVersion property.</param>
        public static Range CreateRange(int id, global::System.DateTime xName, int yName, byte[] rowVersion)
        {
            Range range = new Range();
            range.Id = id;
            range.xName = xName;
            range.yName = yName;
            range.RowVersion = rowVersion;
            return range;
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
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime xName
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
        private global::System.DateTime _xName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public int yName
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
        private int _yName;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                this.ReportPropertyChanging("CreatedBy");
                this._CreatedBy = value;
                this.ReportPropertyChanged("CreatedBy");
            }
        }
        private string _CreatedBy;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTimeOffset> Created
        {
            get
            {
                return this._Created;
            }
            set
            {
                this.ReportPropertyChanging("Created");
                this._Created = value;
                this.ReportPropertyChanged("Created");
            }
        }
        private global::System.Nullable<global::System.DateTimeOffset> _Created;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public string ModifiedBy
        {
            get
            {
                return this._ModifiedBy;
            }
            set
            {
                this.ReportPropertyChanging("ModifiedBy");
                this._ModifiedBy = value;
                this.ReportPropertyChanged("ModifiedBy");
            }
        }
        private string _ModifiedBy;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.Nullable<global::System.DateTimeOffset> Modified
        {
            get
            {
                return this._Modified;
            }
            set
            {
                this.ReportPropertyChanging("Modified");
                this._Modified = value;
                this.ReportPropertyChanged("Modified");
            }
        }
        private global::System.Nullable<global::System.DateTimeOffset> _Modified;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public byte[] RowVersion
        {
            get
            {
                return global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.GetValidValue(this._RowVersion);
            }
            set
            {
                this.ReportPropertyChanging("RowVersion");
                this._RowVersion = value;
                this.ReportPropertyChanged("RowVersion");
            }
        }
        private byte[] _RowVersion;
        #endregion

        #region Implementation Details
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
