// Stand-in for the host runtime (the Microsoft.LightSwitch types that the application's files use).
// It is not the runtime: it holds only the members that the application calls or overrides, and the
// host's own part of the work (creating services and implementations, hosting entities, the save).

namespace Microsoft.LightSwitch
{
    /// <summary>
    /// A data service of a data workspace.
    /// </summary>
    public interface IDataService
    {
    }

    /// <summary>
    /// The data services that one request works with.
    /// </summary>
    public interface IDataWorkspace
    {
    }
}

namespace Microsoft.LightSwitch.Internal
{
    using System;
    using System.Data.Entity.Core.Objects;

    /// <summary>
    /// The host of an entity implementation, told of each property change.
    /// </summary>
    public interface IEntityImplementationHost
    {
        void RaisePropertyChanged(string propertyName);
    }

    /// <summary>
    /// An entity implementation that the host initializes with its host object.
    /// </summary>
    public interface IEntityImplementation
    {
        IEntityImplementationHost Host { get; }

        void Initialize(IEntityImplementationHost host);
    }

    /// <summary>
    /// An entity whose created and modified properties the host sets when it saves.
    /// </summary>
    public interface ICreatedModifiedPropertiesImplementation
    {
        string CreatedBy { get; set; }

        DateTimeOffset? Created { get; set; }

        string ModifiedBy { get; set; }

        DateTimeOffset? Modified { get; set; }
    }

    /// <summary>
    /// The operations implementation of a data service, as the host uses it.
    /// </summary>
    public interface IDataServiceImplementation
    {
        IDataService DataService { get; }

        ObjectContext ObjectContext { get; }

        IEntityImplementation CreateEntityImplementation<T>();

        object CreateObject(Type type);

        void SaveChanges();
    }

    /// <summary>
    /// Creates data services and their implementations.
    /// </summary>
    public interface IDataServiceFactory
    {
        IDataService CreateDataService(Type dataServiceType);

        IDataServiceImplementation CreateDataServiceImplementation(IDataService dataService);
    }

    /// <summary>
    /// Maps entity definition types to implementation types.
    /// </summary>
    public interface ITypeMappingProvider
    {
        Type GetImplementationType(Type definitionType);
    }
}

namespace Microsoft.LightSwitch.ServerGenerated.Implementation
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Objects;
    using System.Reflection;
    using Microsoft.LightSwitch.Internal;

    /// <summary>
    /// Base of the generated data service factory.
    /// </summary>
    public abstract class DataServiceFactory : IDataServiceFactory
    {
        protected virtual IDataService CreateDataService(Type dataServiceType)
        {
            if (dataServiceType == null)
            {
                throw new ArgumentNullException(nameof(dataServiceType));
            }
            throw new ArgumentException("Data service type not supported: " + dataServiceType, nameof(dataServiceType));
        }

        protected virtual IDataServiceImplementation CreateDataServiceImplementation<TDataService>(TDataService dataService)
        {
            return null;
        }

        IDataService IDataServiceFactory.CreateDataService(Type dataServiceType)
        {
            return this.CreateDataService(dataServiceType);
        }

        IDataServiceImplementation IDataServiceFactory.CreateDataServiceImplementation(IDataService dataService)
        {
            // TDataService is the service's own class, as the generated checks compare it exactly.
            MethodInfo method = typeof(DataServiceFactory).GetMethod(nameof(this.CreateDataServiceImplementation), BindingFlags.Instance | BindingFlags.NonPublic);
            return (IDataServiceImplementation)method.MakeGenericMethod(dataService.GetType()).Invoke(this, new object[] { dataService });
        }
    }

    /// <summary>
    /// Base of the generated data service implementations: one object context, and the host's save.
    /// </summary>
    public abstract class DataServiceImplementation<TContext> : IDataServiceImplementation
        where TContext : ObjectContext
    {
        private TContext context;

        static DataServiceImplementation()
        {
            global::Stubs.SqlServer.SqlServerStandIn.Register();
        }

        protected DataServiceImplementation(IDataService dataService)
        {
            this.DataService = dataService;
        }

        public IDataService DataService { get; }

        public TContext Context
        {
            get { return this.context ?? (this.context = this.CreateObjectContext()); }
        }

        ObjectContext IDataServiceImplementation.ObjectContext
        {
            get { return this.Context; }
        }

        protected abstract TContext CreateObjectContext();

        protected abstract IEntityImplementation CreateEntityImplementation<T>();

        protected virtual object CreateObject(Type type)
        {
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Builds the entity connection string; the provider connection string names the connection.
        /// </summary>
        /// <param name="flag">Passed by the generated code; the stand-in has no use for it.</param>
        protected string GetEntityConnectionString(string connectionName, string metadata, string providerName, bool flag)
        {
            EntityConnectionStringBuilder builder = new EntityConnectionStringBuilder();
            builder.Metadata = metadata;
            builder.Provider = providerName;
            builder.ProviderConnectionString = "Database=" + connectionName;
            return builder.ToString();
        }

        IEntityImplementation IDataServiceImplementation.CreateEntityImplementation<T>()
        {
            IEntityImplementation entity = this.CreateEntityImplementation<T>();
            entity?.Initialize(new EntityImplementationHost());
            return entity;
        }

        object IDataServiceImplementation.CreateObject(Type type)
        {
            object entity = this.CreateObject(type);
            (entity as IEntityImplementation)?.Initialize(new EntityImplementationHost());
            return entity;
        }

        /// <summary>
        /// Sets the created properties of added entities and the modified ones of edited entities, then saves.
        /// </summary>
        public void SaveChanges()
        {
            DateTimeOffset now = DateTimeOffset.Now;
            foreach (ObjectStateEntry entry in this.Context.ObjectStateManager.GetObjectStateEntries(System.Data.Entity.EntityState.Added | System.Data.Entity.EntityState.Modified))
            {
                ICreatedModifiedPropertiesImplementation entity = entry.Entity as ICreatedModifiedPropertiesImplementation;
                if (entity == null)
                {
                    continue;
                }
                if (entry.State == System.Data.Entity.EntityState.Added)
                {
                    entity.Created = now;
                    entity.CreatedBy = Environment.UserName;
                }
                else
                {
                    entity.Modified = now;
                    entity.ModifiedBy = Environment.UserName;
                }
            }
            this.Context.SaveChanges();
        }
    }

    /// <summary>
    /// The host object of an entity implementation: raises PropertyChanged for each change it is told of.
    /// </summary>
    public class EntityImplementationHost : IEntityImplementationHost, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Base of the generated endpoint classes.
    /// </summary>
    public abstract class DataService<TContext>
        where TContext : ObjectContext
    {
        protected abstract IDataService GetDataService(IDataWorkspace dataWorkspace);

        /// <summary>
        /// Serves a request: the data service of the request's workspace, and its implementation from the
        /// factory, whose object context the request runs on.
        /// </summary>
        public IDataServiceImplementation GetDataServiceImplementation(IDataWorkspace dataWorkspace, IDataServiceFactory factory)
        {
            return factory.CreateDataServiceImplementation(this.GetDataService(dataWorkspace));
        }
    }
}
