// Example host: plays the part of the host runtime that loads the library. It composes the library with
// MEF and serves requests read from standard input, one a line:
//   add <DataSource> <Property>=<value> ...
//   edit <DataSource> <Id> <Property>=<value> ...
//   list <DataSource>
namespace Example
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Microsoft.LightSwitch.Internal;
    using Implementation = LightSwitchApplication.Implementation;
    using Workspace = LightSwitchApplication.DataWorkspace;

    /// <summary>
    /// Main builds the data service factory once, then hands each non-blank input line to Serve; a
    /// failing line prints one error line and the loop goes on to the next.
    /// </summary>
    public static class Program
    {
        private class Source
        {
            public Func<Workspace, IDataServiceFactory, IDataServiceImplementation> Endpoint;
            /// <summary>
            /// Used three ways: as the set name in AddObject, as the second half of the qualified
            /// EntityKey name, and as the context property that list reads by reflection, so it
            /// must match the model and that property.
            /// </summary>
            public string EntitySet;
            /// <summary>
            /// Makes the entity through the implementation rather than with new, so it comes back
            /// already initialized with its host.
            /// </summary>
            public Func<IDataServiceImplementation, IEntityImplementation> Create;
        }

        /// <summary>
        /// Keyed by the second word of a request, compared case-sensitively; two sources share the
        /// set name Tables, which is no clash because each reaches its own data service.
        /// </summary>
        private static readonly Dictionary<string, Source> Sources = new Dictionary<string, Source>
        {
            ["ApplicationData"] = new Source
            {
                Endpoint = (workspace, factory) => new Implementation.ApplicationDataDataService().GetDataServiceImplementation(workspace, factory),
                EntitySet = "Ranges",
                Create = implementation => implementation.CreateEntityImplementation<LightSwitchApplication.Range>(),
            },
            ["RangeDataBaseData"] = new Source
            {
                Endpoint = (workspace, factory) => new Implementation.RangeDataBaseDataDataService().GetDataServiceImplementation(workspace, factory),
                EntitySet = "Tables",
                Create = implementation => implementation.CreateEntityImplementation<LightSwitchApplication.Table>(),
            },
            ["ChartDatabaseData"] = new Source
            {
                Endpoint = (workspace, factory) => new Implementation.ChartDatabaseDataDataService().GetDataServiceImplementation(workspace, factory),
                EntitySet = "Tables",
                Create = implementation => implementation.CreateEntityImplementation<LightSwitchApplication.Table1>(),
            },
            ["Testdata"] = new Source
            {
                Endpoint = (workspace, factory) => new Implementation.TestdataDataService().GetDataServiceImplementation(workspace, factory),
                EntitySet = "Table_1",
                Create = implementation => implementation.CreateEntityImplementation<LightSwitchApplication.Table_1Item>(),
            },
        };

        public static void Main()
        {
            // GetExportedValue throws unless exactly one IDataServiceFactory export is found, so a
            // bad composition fails before any input is read.
            CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(Workspace).Assembly));
            IDataServiceFactory factory = container.GetExportedValue<IDataServiceFactory>();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Runs of spaces count as one separator and there is no quoting, so a value can't
                // contain a space.
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                try
                {
                    Serve(factory, words);
                }
                catch (Exception e)
                {
                    // Reflection and EF wrap the real cause, for example a setter's exception
                    // inside a TargetInvocationException, so only the innermost message is
                    // printed.
                    while (e.InnerException != null)
                    {
                        e = e.InnerException;
                    }
                    Console.WriteLine("error: " + e.Message);
                }
            }
        }

        private static void Serve(IDataServiceFactory factory, string[] words)
        {
            Source source;
            // The source is checked before the command, so a one-word line gives unknown data
            // source: (none) whatever that word is.
            if (words.Length < 2 || !Sources.TryGetValue(words[1], out source))
            {
                throw new ArgumentException("unknown data source: " + (words.Length < 2 ? "(none)" : words[1]));
            }
            IDataServiceImplementation implementation = source.Endpoint(new Workspace(factory), factory);
            ObjectContext context = implementation.ObjectContext;
            switch (words[0])
            {
                case "add":
                    // Values are set before AddObject and the save, and printing comes after
                    // SaveChanges so store-generated values such as Id show.
                    object added = source.Create(implementation);
                    SetValues(added, words.Skip(2));
                    context.AddObject(source.EntitySet, added);
                    implementation.SaveChanges();
                    Print(added);
                    break;
                case "edit":
                    if (words.Length < 3)
                    {
                        throw new ArgumentException("edit needs an Id");
                    }
                    // For edit Testdata 3 yName=a, with default container Testdata, the key is
                    // Testdata.Table_1 with Id 3; a non-integer Id throws FormatException, and
                    // GetObjectByKey throws when no row has that Id.
                    EntityKey key = new EntityKey(context.DefaultContainerName + "." + source.EntitySet, "Id", int.Parse(words[2], CultureInfo.InvariantCulture));
                    object edited = context.GetObjectByKey(key);
                    SetValues(edited, words.Skip(3));
                    implementation.SaveChanges();
                    Print(edited);
                    break;
                case "list":
                    // Needs a public property on the concrete context named like EntitySet, such
                    // as Table_1 on Testdata.
                    foreach (object entity in (IEnumerable)context.GetType().GetProperty(source.EntitySet).GetValue(context))
                    {
                        Print(entity);
                    }
                    break;
                default:
                    throw new ArgumentException("unknown command: " + words[0]);
            }
        }

        /// <summary>
        /// Only EDM scalar properties count, so other members are neither settable nor printed;
        /// GetProperties promises no order, so printed order is not fixed here.
        /// </summary>
        private static IEnumerable<PropertyInfo> Properties(object entity)
        {
            return entity.GetType().GetProperties().Where(property => property.IsDefined(typeof(EdmScalarPropertyAttribute)));
        }

        private static void SetValues(object entity, IEnumerable<string> assignments)
        {
            foreach (string assignment in assignments)
            {
                // The split is at the first '=', so a value may contain '='; a word with no '=' is
                // rejected even when it names a real property.
                int equals = assignment.IndexOf('=');
                string name = equals < 0 ? assignment : assignment.Substring(0, equals);
                PropertyInfo property = Properties(entity).FirstOrDefault(candidate => candidate.Name == name);
                if (property == null || equals < 0)
                {
                    throw new ArgumentException("unknown property: " + assignment);
                }
                property.SetValue(entity, Convert(assignment.Substring(equals + 1), property.PropertyType));
            }
        }

        private static object Convert(string text, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            // An empty value means null: xName= clears the nullable date of Table_1Item, but
            // throws on Range, whose xName is a plain DateTime.
            if (text.Length == 0)
            {
                if (target.IsValueType && target == type)
                {
                    throw new FormatException("a value is needed for a property of type " + type.Name);
                }
                return null;
            }
            if (target == typeof(DateTime))
            {
                return DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            // A byte[] property such as RowVersion can't be set from text, since ChangeType throws
            // InvalidCastException for that target.
            return System.Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
        }

        private static void Print(object entity)
        {
            // A null prints as nothing after the '=', the same form SetValues reads back as null.
            Console.WriteLine(string.Join(" ", Properties(entity).Select(property => property.Name + "=" + Format(property.GetValue(entity)))));
        }

        private static string Format(object value)
        {
            if (value is DateTime)
            {
                // The time of day is dropped, matching the yyyy-MM-dd form Convert accepts.
                return ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            if (value is DateTimeOffset)
            {
                return ((DateTimeOffset)value).ToString("o", CultureInfo.InvariantCulture);
            }
            if (value is byte[])
            {
                return System.Convert.ToHexString((byte[])value);
            }
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
