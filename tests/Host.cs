// Joins the library as the host does: MEF composition, the exported factory, a data workspace a request.
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using Microsoft.LightSwitch.Internal;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LightSwitchApplication.Implementation.Tests
{
    /// <summary>
    /// Shared by all test classes, its statics are built once per test run. The assembly-wide
    /// switch that turns off parallel tests keeps tests that read back stored rows or expect
    /// consecutive ids from running at the same time.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// Composes every part exported from the assembly that holds DataWorkspace.
        /// </summary>
        public static readonly CompositionContainer Container = new CompositionContainer(new AssemblyCatalog(typeof(DataWorkspace).Assembly));

        /// <summary>
        /// Resolved once and reused by every Serve call and every test.
        /// </summary>
        public static readonly IDataServiceFactory Factory = Container.GetExportedValue<IDataServiceFactory>();

        /// <summary>
        /// Starts at 100, so the first NewId returns 101.
        /// </summary>
        private static int lastId = 100;

        public static int NewId()
        {
            // Interlocked keeps ids unique even when called from several threads.
            return Interlocked.Increment(ref lastId);
        }

        /// <summary>
        /// One request to a data source: a new workspace, and the implementation that its endpoint gives.
        /// </summary>
        public static IDataServiceImplementation Serve(string dataSource)
        {
            // A new workspace on each call gives a separate context, so changes saved through one
            // are seen only by a context that loads afterwards.
            DataWorkspace workspace = new DataWorkspace(Factory);
            switch (dataSource)
            {
                case "ApplicationData":
                    return new ApplicationDataDataService().GetDataServiceImplementation(workspace, Factory);
                case "RangeDataBaseData":
                    return new RangeDataBaseDataDataService().GetDataServiceImplementation(workspace, Factory);
                case "ChartDatabaseData":
                    return new ChartDatabaseDataDataService().GetDataServiceImplementation(workspace, Factory);
                // Any name other than the three above, Testdata included, lands here.
                default:
                    return new TestdataDataService().GetDataServiceImplementation(workspace, Factory);
            }
        }

        /// <summary>
        /// Inserts a Range with a fixed xName and the given yName through its own context. After
        /// saving, it returns the object with the values that the save filled in.
        /// </summary>
        public static Range AddRange(int yName)
        {
            IDataServiceImplementation implementation = Serve("ApplicationData");
            Range range = (Range)implementation.CreateEntityImplementation<LightSwitchApplication.Range>();
            range.xName = new System.DateTime(2024, 1, 2);
            range.yName = yName;
            implementation.ObjectContext.AddObject("Ranges", range);
            implementation.SaveChanges();
            return range;
        }

        public static Range FindRange(IDataServiceImplementation implementation, int id)
        {
            // Queries the given context, and Single throws if the id matches no row.
            return ((ApplicationData)implementation.ObjectContext).Ranges.Single(range => range.Id == id);
        }
    }
}
