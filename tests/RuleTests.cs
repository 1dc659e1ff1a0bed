/*
 * Checks the rules behind the data sources: the factory and the mapping turn away types they do
 * not list, and the host stamps creation and change users and times. Stale and duplicate writes
 * fail with Entity Framework exceptions, and change notifications skip assignments that keep the
 * same value. Each test uses Host for its own contexts, so a write and its check go through
 * separate workspaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity.Core;
using System.Linq;
using Microsoft.LightSwitch;
using Microsoft.LightSwitch.Internal;
using Xunit;

namespace LightSwitchApplication.Implementation.Tests
{
    /// <summary>
    /// The rules, branches and error paths that the data sources rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void FactoryRefusesNullAndUnlistedServiceTypes()
        {
            // Null gives ArgumentNullException, while a type outside the list gives
            // ArgumentException.
            Assert.Throws<ArgumentNullException>(() => Host.Factory.CreateDataService(null));
            Assert.Throws<ArgumentException>(() => Host.Factory.CreateDataService(typeof(OtherService)));
            // Even a subclass of a listed service is refused, so the lookup matches the exact
            // type.
            Assert.Throws<ArgumentException>(() => Host.Factory.CreateDataService(typeof(DerivedService)));
        }

        [Fact]
        public void UnlistedServicesGetNoImplementation()
        {
            // For the same types, the implementation lookup returns null instead of throwing.
            Assert.Null(Host.Factory.CreateDataServiceImplementation(new OtherService()));
            Assert.Null(Host.Factory.CreateDataServiceImplementation(new DerivedService()));
        }

        [Fact]
        public void UnknownTypesGetNoMappingAndNoEntityImplementation()
        {
            // The implementation class itself is not a definition, so it has no mapping.
            // ApplicationData also yields no entity for another source's definition type.
            Assert.Null(Host.Container.GetExportedValue<ITypeMappingProvider>().GetImplementationType(typeof(Range)));
            Assert.Null(Host.Serve("ApplicationData").CreateEntityImplementation<LightSwitchApplication.Table>());
        }

        [Fact]
        public void HostSetsCreatedOnAddAndModifiedOnEdit()
        {
            Range added = Host.AddRange(1);
            // On insert only the creation pair is set, to Environment.UserName and a time, and the
            // modification pair stays null.
            Assert.Equal(Environment.UserName, added.CreatedBy);
            Assert.NotNull(added.Created);
            Assert.Null(added.ModifiedBy);
            Assert.Null(added.Modified);

            IDataServiceImplementation editing = Host.Serve("ApplicationData");
            Range edited = Host.FindRange(editing, added.Id);
            edited.yName = 2;
            editing.SaveChanges();
            Assert.Equal(Environment.UserName, edited.ModifiedBy);
            // The modification time can't come before creation, and a reload shows the edit left
            // Created as it was.
            Assert.True(edited.Modified >= added.Created);
            Assert.Equal(added.Created, Host.FindRange(Host.Serve("ApplicationData"), added.Id).Created);
        }

        [Fact]
        public void StaleRangeEditIsRefused()
        {
            Range added = Host.AddRange(1);
            IDataServiceImplementation first = Host.Serve("ApplicationData");
            IDataServiceImplementation second = Host.Serve("ApplicationData");
            // Both contexts load the same row version before either saves.
            Range fresh = Host.FindRange(first, added.Id);
            Range stale = Host.FindRange(second, added.Id);
            fresh.yName = 2;
            first.SaveChanges();
            stale.yName = 3;
            // The first save changed the row version, so the second context's older version makes
            // its update fail, and the stored yName stays 2.
            Assert.Throws<OptimisticConcurrencyException>(() => second.SaveChanges());
            Assert.Equal(2, Host.FindRange(Host.Serve("ApplicationData"), added.Id).yName);
        }

        [Fact]
        public void SecondTableRowWithTheSameIdIsRefused()
        {
            int id = Host.NewId();
            AddTable(id, "first");
            // A second insert with the same id is refused by the store, and the first row's yName
            // is left as it was.
            Assert.Throws<UpdateException>(() => AddTable(id, "second"));
            Assert.Equal("first", ((RangeDataBaseData)Host.Serve("RangeDataBaseData").ObjectContext).Tables.Single(table => table.Id == id).yName);
        }

        [Fact]
        public void HostIsToldOfPropertyChangesButNotOfAnUnchangedId()
        {
            Range range = (Range)Host.Serve("ApplicationData").CreateObject(typeof(Range));
            List<string> changes = new List<string>();
            ((INotifyPropertyChanged)((IEntityImplementation)range).Host).PropertyChanged += (sender, e) => changes.Add(e.PropertyName);
            // Id is still 0 on a new object, so assigning 0 raises nothing. Setting 4 and the new
            // row version each raise one event, giving two names in order.
            range.Id = 0;
            range.Id = 4;
            range.RowVersion = new byte[] { 1 };
            Assert.Equal(new[] { "Id", "RowVersion" }, changes);
        }

        /// <summary>
        /// Inserts through AddToTables rather than through AddObject with a set name.
        /// </summary>
        private static void AddTable(int id, string yName)
        {
            IDataServiceImplementation implementation = Host.Serve("RangeDataBaseData");
            Table table = (Table)implementation.CreateEntityImplementation<LightSwitchApplication.Table>();
            table.Id = id;
            table.yName = yName;
            ((RangeDataBaseData)implementation.ObjectContext).AddToTables(table);
            implementation.SaveChanges();
        }

        /// <summary>
        /// A service type that the factory does not list.
        /// </summary>
        private class OtherService : IDataService
        {
        }

        /// <summary>
        /// Derives from a listed service to show that inheritance does not count.
        /// </summary>
        private class DerivedService : ApplicationDataService
        {
        }
    }
}
