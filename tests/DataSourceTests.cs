/*
 * Checks each of the four data sources end to end as the host composes them: the factory pairs
 * service types with services and implementations, rows are added, read back and edited, entities
 * are created and report changes, and endpoints link to a workspace. Every step goes through Host,
 * whose Serve gives a fresh workspace and context per call. So each test writes through one
 * context and reads back through another to see what was really stored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Internal;
using Xunit;

namespace LightSwitchApplication.Implementation.Tests
{
    /// <summary>
    /// What each data source does, through the library as the host joins it.
    /// </summary>
    public class DataSourceTests
    {
        [Fact]
        public void FactoryCreatesEachDataServiceByType()
        {
            // Each of the four service types must come back as an instance of exactly that type,
            // since IsType also fails for subclasses.
            foreach (Type type in new[] { typeof(ApplicationDataService), typeof(RangeDataBaseDataService), typeof(ChartDatabaseDataService), typeof(TestdataService) })
            {
                Assert.IsType(type, Host.Factory.CreateDataService(type));
            }
        }

        [Fact]
        public void FactoryGivesEachDataServiceItsImplementation()
        {
            // Service instances made with new, not by the factory, must still map to the
            // implementation class paired with them.
            Assert.IsType<ApplicationDataServiceImplementation>(Host.Factory.CreateDataServiceImplementation(new ApplicationDataService()));
            Assert.IsType<RangeDataBaseDataServiceImplementation>(Host.Factory.CreateDataServiceImplementation(new RangeDataBaseDataService()));
            Assert.IsType<ChartDatabaseDataServiceImplementation>(Host.Factory.CreateDataServiceImplementation(new ChartDatabaseDataService()));
            Assert.IsType<TestdataServiceImplementation>(Host.Factory.CreateDataServiceImplementation(new TestdataService()));
        }

        [Fact]
        public void RangesAreAddedListedAndEdited()
        {
            // Two rows are saved one after another through separate contexts, and yName 5 and 6
            // tell them apart when listed later.
            Range first = Host.AddRange(5);
            Range second = Host.AddRange(6);
            Assert.True(first.Id > 0);
            // Consecutive ids rely on no other insert landing between the two saves, which the
            // assembly-wide switch that turns off parallel tests in Host.cs provides.
            Assert.Equal(first.Id + 1, second.Id);
            // The save fills in the key and the row version from the store, so both are checked on
            // the returned object.
            Assert.NotEmpty(first.RowVersion);

            // A new context loads the row, so this save is an update rather than an insert, and
            // the row version must then differ from the one seen at insert.
            IDataServiceImplementation editing = Host.Serve("ApplicationData");
            Range edited = Host.FindRange(editing, first.Id);
            edited.yName = 7;
            editing.SaveChanges();
            Assert.NotEqual(first.RowVersion, edited.RowVersion);

            // A third context lists the whole set to show what was stored: the edited row now has
            // 7 and the untouched one keeps 6.
            List<Range> listed = ((ApplicationData)Host.Serve("ApplicationData").ObjectContext).Ranges.ToList();
            Assert.Equal(7, listed.Single(range => range.Id == first.Id).yName);
            Assert.Equal(6, listed.Single(range => range.Id == second.Id).yName);
        }

        /// <summary>
        /// Runs once per table source, with the data source name, the entity set property and the
        /// implementation class. The three tables share the Id, xName and yName members, reached
        /// through dynamic.
        /// </summary>
        [Theory]
        [InlineData("RangeDataBaseData", "Tables", typeof(Table))]
        [InlineData("ChartDatabaseData", "Tables", typeof(Table1))]
        [InlineData("Testdata", "Table_1", typeof(Table_1Item))]
        public void TablesAreAddedListedAndEdited(string dataSource, string entitySet, Type entityType)
        {
            // Ids come from the shared counter because these tables take their key from the
            // caller, not from the store.
            int id = Host.NewId();
            IDataServiceImplementation adding = Host.Serve(dataSource);
            dynamic added = adding.CreateObject(entityType);
            added.Id = id;
            added.xName = new DateTime(2024, 3, 4);
            added.yName = "added";
            adding.ObjectContext.AddObject(entitySet, added);
            adding.SaveChanges();

            IDataServiceImplementation editing = Host.Serve(dataSource);
            ObjectContext context = editing.ObjectContext;
            // The key is qualified by the container name plus the set name, with Id as the key
            // member. GetObjectByKey fetches the row from the store because this fresh context has
            // not loaded it yet.
            dynamic edited = context.GetObjectByKey(new EntityKey(context.DefaultContainerName + "." + entitySet, "Id", id));
            edited.yName = "edited";
            editing.SaveChanges();

            context = Host.Serve(dataSource).ObjectContext;
            // The set is read by reflection from the context property with the set's name, then
            // enumerated to query the store. Single fails if the id matches no row or more than
            // one.
            dynamic listed = ((IEnumerable)context.GetType().GetProperty(entitySet).GetValue(context)).Cast<dynamic>().Single(row => row.Id == id);
            Assert.IsType(entityType, listed);
            Assert.Equal("edited", (string)listed.yName);
            // xName must survive the edit of yName unchanged, and the casts give Assert.Equal
            // static types in place of dynamic ones.
            Assert.Equal(new DateTime(2024, 3, 4), (DateTime?)listed.xName);
        }

        [Fact]
        public void EntityImplementationsAreTheRightClassesAndReportChangesToTheirHost()
        {
            // Both creation paths, generic by definition type and CreateObject by implementation
            // type, must give the implementation class of the source's own entity.
            Assert.IsType<Range>(Host.Serve("ApplicationData").CreateEntityImplementation<LightSwitchApplication.Range>());
            Assert.IsType<Table>(Host.Serve("RangeDataBaseData").CreateEntityImplementation<LightSwitchApplication.Table>());
            Assert.IsType<Table1>(Host.Serve("ChartDatabaseData").CreateEntityImplementation<LightSwitchApplication.Table1>());
            Assert.IsType<Table_1Item>(Host.Serve("Testdata").CreateEntityImplementation<LightSwitchApplication.Table_1Item>());
            Assert.IsType<Range>(Host.Serve("ApplicationData").CreateObject(typeof(Range)));
            Assert.IsType<Table>(Host.Serve("RangeDataBaseData").CreateObject(typeof(Table)));
            Assert.IsType<Table1>(Host.Serve("ChartDatabaseData").CreateObject(typeof(Table1)));
            Assert.IsType<Table_1Item>(Host.Serve("Testdata").CreateObject(typeof(Table_1Item)));

            // The entity's Host is what raises PropertyChanged, and events are collected in order,
            // so the two assignments give yName then Id.
            IEntityImplementation entity = Host.Serve("Testdata").CreateEntityImplementation<LightSwitchApplication.Table_1Item>();
            List<string> changes = new List<string>();
            ((INotifyPropertyChanged)entity.Host).PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            ((Table_1Item)entity).yName = "changed";
            ((Table_1Item)entity).Id = 3;
            Assert.Equal(new[] { "yName", "Id" }, changes);
        }

        [Fact]
        public void TypeMappingMapsEachDefinitionToItsImplementation()
        {
            // The mapping comes from the same MEF container that the factory was taken from.
            ITypeMappingProvider mapping = Host.Container.GetExportedValue<ITypeMappingProvider>();
            Assert.Equal(typeof(Range), mapping.GetImplementationType(typeof(LightSwitchApplication.Range)));
            Assert.Equal(typeof(Table), mapping.GetImplementationType(typeof(LightSwitchApplication.Table)));
            Assert.Equal(typeof(Table1), mapping.GetImplementationType(typeof(LightSwitchApplication.Table1)));
            Assert.Equal(typeof(Table_1Item), mapping.GetImplementationType(typeof(LightSwitchApplication.Table_1Item)));
        }

        [Fact]
        public void EndpointsServeTheWorkspacesDataServiceFromItsImplementation()
        {
            // One workspace is shared by all four endpoints, so each implementation must hand back
            // that workspace's own data service, not a new one.
            DataWorkspace workspace = new DataWorkspace(Host.Factory);
            Check(new ApplicationDataDataService().GetDataServiceImplementation(workspace, Host.Factory), workspace.ApplicationData, typeof(ApplicationData));
            Check(new RangeDataBaseDataDataService().GetDataServiceImplementation(workspace, Host.Factory), workspace.RangeDataBaseData, typeof(RangeDataBaseData));
            Check(new ChartDatabaseDataDataService().GetDataServiceImplementation(workspace, Host.Factory), workspace.ChartDatabaseData, typeof(ChartDatabaseData));
            Check(new TestdataDataService().GetDataServiceImplementation(workspace, Host.Factory), workspace.Testdata, typeof(Testdata));
        }

        /// <summary>
        /// Checks that the implementation points at the exact service instance and that its context
        /// is the source's own context class.
        /// </summary>
        private static void Check(IDataServiceImplementation implementation, IDataService dataService, Type contextType)
        {
            Assert.Same(dataService, implementation.DataService);
            Assert.IsType(contextType, implementation.ObjectContext);
        }
    }
}
