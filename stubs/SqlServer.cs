// Stand-in for SQL Server: an in-memory EF6 provider registered for "System.Data.SqlClient".
// It is not SQL Server: it keeps one in-memory database per connection name, a DataTable per store table,
// and runs only the commands that the application's own calls produce (reads of an entity set, whole or
// filtered by equality, with a row limit; inserts; updates by key). Anything else is NotSupportedException.

namespace Stubs.SqlServer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.SqlServer;
    using System.Linq;

    /// <summary>
    /// Registers the stand-in with EF6 under SQL Server's invariant name.
    /// </summary>
    public static class SqlServerStandIn
    {
        public const string InvariantName = "System.Data.SqlClient";

        static SqlServerStandIn()
        {
            DbConfiguration.SetConfiguration(new Configuration());
        }

        /// <summary>
        /// Makes sure the stand-in is registered; call before the first object context is made.
        /// </summary>
        public static void Register()
        {
        }

        private class Configuration : DbConfiguration
        {
            public Configuration()
            {
                this.SetProviderFactory(InvariantName, StoreProviderFactory.Instance);
                this.SetProviderServices(InvariantName, StoreProviderServices.Instance);
            }
        }
    }

    public class StoreProviderFactory : DbProviderFactory
    {
        public static readonly StoreProviderFactory Instance = new StoreProviderFactory();

        public override DbConnection CreateConnection()
        {
            return new StoreConnection();
        }
    }

    /// <summary>
    /// EF6 services of the stand-in: SQL Server's own provider manifest, and commands that carry their tree.
    /// </summary>
    public class StoreProviderServices : DbProviderServices
    {
        public static readonly StoreProviderServices Instance = new StoreProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The manifest token is fixed at 2008 in this stub, unlike SQL Server's provider
            // services, which derive it from the version the server reports.
            return "2008";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(manifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            StoreCommand prototype = new StoreCommand(commandTree);
            foreach (KeyValuePair<string, TypeUsage> parameter in commandTree.Parameters)
            {
                prototype.Parameters.Add(new StoreParameter { ParameterName = parameter.Key });
            }
            return this.CreateCommandDefinition(prototype);
        }
    }

    /// <summary>
    /// One in-memory database: a table per store table, made on first use from the store entity set.
    /// </summary>
    public class StoreDatabase
    {
        private static readonly Dictionary<string, StoreDatabase> Databases = new Dictionary<string, StoreDatabase>();

        private readonly Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();

        private long rowVersion;

        public static StoreDatabase Get(string name)
        {
            lock (Databases)
            {
                StoreDatabase database;
                if (!Databases.TryGetValue(name, out database))
                {
                    Databases[name] = database = new StoreDatabase();
                }
                return database;
            }
        }

        public DataTable Table(EntitySetBase set)
        {
            string name = ((EntitySet)set).Table ?? set.Name;
            DataTable table;
            if (!this.tables.TryGetValue(name, out table))
            {
                table = new DataTable(name);
                foreach (EdmProperty property in ((EntityType)set.ElementType).Properties)
                {
                    DataColumn column = table.Columns.Add(property.Name, property.PrimitiveType.ClrEquivalentType);
                    column.AllowDBNull = property.Nullable;
                    column.AutoIncrement = property.StoreGeneratedPattern == StoreGeneratedPattern.Identity;
                    column.AutoIncrementSeed = 1;
                }
                table.PrimaryKey = set.ElementType.KeyMembers.Select(key => table.Columns[key.Name]).ToArray();
                this.tables[name] = table;
            }
            return table;
        }

        /// <summary>
        /// Gives each rowversion column (Computed binary) of the row a new version.
        /// </summary>
        public void StampRowVersions(DataRow row, EntitySetBase set)
        {
            foreach (EdmProperty property in ((EntityType)set.ElementType).Properties)
            {
                if (property.StoreGeneratedPattern == StoreGeneratedPattern.Computed && property.PrimitiveType.ClrEquivalentType == typeof(byte[]))
                {
                    byte[] version = BitConverter.GetBytes(++this.rowVersion);
                    Array.Reverse(version);
                    row[property.Name] = version;
                }
            }
        }

        public void AcceptChanges()
        {
            foreach (DataTable table in this.tables.Values)
            {
                table.AcceptChanges();
            }
        }

        public void RejectChanges()
        {
            foreach (DataTable table in this.tables.Values)
            {
                table.RejectChanges();
            }
        }
    }

    public class StoreConnection : DbConnection
    {
        private ConnectionState state;

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get
            {
                object name;
                new DbConnectionStringBuilder { ConnectionString = this.ConnectionString }.TryGetValue("Database", out name);
                return (string)name ?? string.Empty;
            }
        }

        /// <summary>
        /// DataSource and ServerVersion are fixed values here, unlike SqlConnection, which reports
        /// the server named in the connection string and the version it returns.
        /// </summary>
        public override string DataSource
        {
            get { return "in-memory"; }
        }

        public override string ServerVersion
        {
            get { return "10.00.0000"; }
        }

        public override ConnectionState State
        {
            get { return this.state; }
        }

        internal StoreDatabase Store
        {
            get { return StoreDatabase.Get(this.Database); }
        }

        protected override DbProviderFactory DbProviderFactory
        {
            get { return StoreProviderFactory.Instance; }
        }

        /// <summary>
        /// ChangeDatabase throws here, unlike SqlConnection, which switches the open connection to
        /// the named database.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Open only sets the state, with no server or login, and opening an already open
        /// connection is no error here, whereas SqlConnection.Open throws
        /// InvalidOperationException.
        /// </summary>
        public override void Open()
        {
            this.SetState(ConnectionState.Open);
        }

        public override void Close()
        {
            this.SetState(ConnectionState.Closed);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StoreTransaction(this, isolationLevel);
        }

        /// <summary>
        /// CreateDbCommand throws here, unlike SqlConnection, which returns a SqlCommand for SQL
        /// text.
        /// </summary>
        protected override DbCommand CreateDbCommand()
        {
            throw new NotSupportedException("The SQL Server stand-in runs command trees only.");
        }

        private void SetState(ConnectionState value)
        {
            ConnectionState old = this.state;
            this.state = value;
            if (old != value)
            {
                this.OnStateChange(new StateChangeEventArgs(old, value));
            }
        }
    }

    /// <summary>
    /// A transaction: commit keeps the database's changes, rollback (or disposal before commit) undoes them.
    /// </summary>
    public class StoreTransaction : DbTransaction
    {
        private readonly StoreConnection connection;

        private bool completed;

        public StoreTransaction(StoreConnection connection, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.IsolationLevel = isolationLevel;
        }

        /// <summary>
        /// The isolation level is only stored; this stub isolates nothing, unlike SqlTransaction.
        /// </summary>
        public override IsolationLevel IsolationLevel { get; }

        protected override DbConnection DbConnection
        {
            get { return this.connection; }
        }

        /// <summary>
        /// Commit and Rollback accept or reject the pending changes of every table of the
        /// connection's database, not only this transaction's, and may be called again, unlike
        /// SqlTransaction, which throws once completed.
        /// </summary>
        public override void Commit()
        {
            this.completed = true;
            this.connection.Store.AcceptChanges();
        }

        public override void Rollback()
        {
            this.completed = true;
            this.connection.Store.RejectChanges();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !this.completed)
            {
                this.Rollback();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// A command that carries its command tree and runs it on the connection's database.
    /// </summary>
    public class StoreCommand : DbCommand, ICloneable
    {
        private readonly DbCommandTree tree;

        public StoreCommand(DbCommandTree tree)
        {
            this.tree = tree;
        }

        /// <summary>
        /// CommandText, CommandTimeout and CommandType are stored but unused, since the command
        /// runs its tree, unlike SqlCommand, which sends the text and enforces the timeout.
        /// </summary>
        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbTransaction DbTransaction { get; set; }

        protected override DbParameterCollection DbParameterCollection { get; } = new StoreParameterCollection();

        public object Clone()
        {
            StoreCommand command = new StoreCommand(this.tree);
            foreach (DbParameter parameter in this.Parameters)
            {
                command.Parameters.Add(new StoreParameter { ParameterName = parameter.ParameterName, Value = parameter.Value });
            }
            return command;
        }

        /// <summary>
        /// Cancel and Prepare do nothing here, unlike SqlCommand, which asks the server to cancel
        /// or prepare.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        public override int ExecuteNonQuery()
        {
            int affected;
            this.Execute(out affected);
            return affected;
        }

        /// <summary>
        /// ExecuteScalar throws here, unlike SqlCommand, which returns the first column of the
        /// first row.
        /// </summary>
        public override object ExecuteScalar()
        {
            throw new NotSupportedException();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            int affected;
            return this.Execute(out affected).CreateDataReader();
        }

        protected override DbParameter CreateDbParameter()
        {
            return new StoreParameter();
        }

        private DataTable Execute(out int affected)
        {
            StoreDatabase store = ((StoreConnection)this.DbConnection).Store;
            DbQueryCommandTree query = this.tree as DbQueryCommandTree;
            if (query != null)
            {
                affected = -1;
                return Result(((CollectionType)query.Query.ResultType.EdmType).TypeUsage.EdmType as RowType, this.Rows(query.Query, store));
            }
            DbInsertCommandTree insert = this.tree as DbInsertCommandTree;
            if (insert != null)
            {
                EntitySetBase set = ((DbScanExpression)insert.Target.Expression).Target;
                DataRow row = store.Table(set).NewRow();
                this.Set(row, insert.SetClauses);
                store.StampRowVersions(row, set);
                row.Table.Rows.Add(row);
                affected = 1;
                return this.Returning(insert.Returning, insert.Target.VariableName, new[] { row });
            }
            DbUpdateCommandTree update = this.tree as DbUpdateCommandTree;
            if (update != null)
            {
                EntitySetBase set = ((DbScanExpression)update.Target.Expression).Target;
                List<DataRow> rows = store.Table(set).Rows.Cast<DataRow>()
                    .Where(row => (bool)this.Value(update.Predicate, Bind(update.Target.VariableName, Record(row)))).ToList();
                foreach (DataRow row in rows)
                {
                    this.Set(row, update.SetClauses);
                    store.StampRowVersions(row, set);
                }
                affected = rows.Count;
                return this.Returning(update.Returning, update.Target.VariableName, rows);
            }
            throw new NotSupportedException(this.tree.CommandTreeKind + " is not supported by the SQL Server stand-in.");
        }

        private void Set(DataRow row, IEnumerable<DbModificationClause> clauses)
        {
            foreach (DbSetClause clause in clauses)
            {
                row[((DbPropertyExpression)clause.Property).Property.Name] = this.Value(clause.Value, null) ?? DBNull.Value;
            }
        }

        private DataTable Returning(DbExpression returning, string variableName, IEnumerable<DataRow> rows)
        {
            return Result(returning?.ResultType.EdmType as RowType, rows.Select(row => (IDictionary<string, object>)this.Value(returning, Bind(variableName, Record(row)))));
        }

        private IEnumerable<IDictionary<string, object>> Rows(DbExpression expression, StoreDatabase store)
        {
            switch (expression)
            {
                case DbScanExpression scan:
                    return store.Table(scan.Target).Rows.Cast<DataRow>().Select(Record).ToList();
                case DbFilterExpression filter:
                    return this.Rows(filter.Input.Expression, store)
                        .Where(row => (bool)this.Value(filter.Predicate, Bind(filter.Input.VariableName, row)));
                case DbProjectExpression project:
                    return this.Rows(project.Input.Expression, store)
                        .Select(row => (IDictionary<string, object>)this.Value(project.Projection, Bind(project.Input.VariableName, row)));
                case DbLimitExpression limit:
                    return this.Rows(limit.Argument, store).Take(Convert.ToInt32(this.Value(limit.Limit, null)));
                default:
                    throw new NotSupportedException(expression.ExpressionKind + " is not supported by the SQL Server stand-in.");
            }
        }

        private object Value(DbExpression expression, IDictionary<string, object> scope)
        {
            switch (expression)
            {
                case DbConstantExpression constant:
                    return constant.Value;
                case DbNullExpression _:
                    return null;
                case DbParameterReferenceExpression parameter:
                    object value = this.Parameters[parameter.ParameterName].Value;
                    return value == DBNull.Value ? null : value;
                case DbVariableReferenceExpression variable:
                    return scope[variable.VariableName];
                case DbPropertyExpression property:
                    return ((IDictionary<string, object>)this.Value(property.Instance, scope))[property.Property.Name];
                case DbComparisonExpression comparison when comparison.ExpressionKind == DbExpressionKind.Equals:
                    return Same(this.Value(comparison.Left, scope), this.Value(comparison.Right, scope));
                case DbAndExpression and:
                    return (bool)this.Value(and.Left, scope) && (bool)this.Value(and.Right, scope);
                case DbNewInstanceExpression instance when instance.ResultType.EdmType is RowType:
                    RowType rowType = (RowType)instance.ResultType.EdmType;
                    return Enumerable.Range(0, rowType.Properties.Count).ToDictionary(i => rowType.Properties[i].Name, i => this.Value(instance.Arguments[i], scope));
                default:
                    throw new NotSupportedException(expression.ExpressionKind + " is not supported by the SQL Server stand-in.");
            }
        }

        /// <summary>
        /// SQL equality: a null equals nothing; binary values compare byte by byte.
        /// </summary>
        private static bool Same(object left, object right)
        {
            if (left is byte[] && right is byte[])
            {
                return ((byte[])left).SequenceEqual((byte[])right);
            }
            return left != null && left.Equals(right);
        }

        private static IDictionary<string, object> Bind(string variableName, IDictionary<string, object> row)
        {
            return new Dictionary<string, object> { { variableName, row } };
        }

        private static IDictionary<string, object> Record(DataRow row)
        {
            return row.Table.Columns.Cast<DataColumn>().ToDictionary(column => column.ColumnName, column => row[column] == DBNull.Value ? null : row[column]);
        }

        private static DataTable Result(RowType rowType, IEnumerable<IDictionary<string, object>> rows)
        {
            DataTable result = new DataTable();
            if (rowType == null)
            {
                return result;
            }
            foreach (EdmProperty property in rowType.Properties)
            {
                result.Columns.Add(property.Name, property.PrimitiveType.ClrEquivalentType);
            }
            foreach (IDictionary<string, object> row in rows)
            {
                result.Rows.Add(rowType.Properties.Select(property => row[property.Name] ?? DBNull.Value).ToArray());
            }
            return result;
        }
    }

    public class StoreParameter : DbParameter
    {
        public override DbType DbType { get; set; }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override object Value { get; set; }

        /// <summary>
        /// ResetDbType does nothing here, unlike SqlParameter, which goes back to inferring the
        /// type from the value.
        /// </summary>
        public override void ResetDbType()
        {
        }
    }

    public class StoreParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count
        {
            get { return this.items.Count; }
        }

        public override object SyncRoot
        {
            get { return this.items; }
        }

        public override int Add(object value)
        {
            this.items.Add((DbParameter)value);
            return this.items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                this.Add(value);
            }
        }

        public override void Clear()
        {
            this.items.Clear();
        }

        public override bool Contains(object value)
        {
            return this.items.Contains((DbParameter)value);
        }

        public override bool Contains(string value)
        {
            return this.IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)this.items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return this.items.IndexOf((DbParameter)value);
        }

        public override int IndexOf(string parameterName)
        {
            return this.items.FindIndex(parameter => parameter.ParameterName == parameterName);
        }

        public override void Insert(int index, object value)
        {
            this.items.Insert(index, (DbParameter)value);
        }

        public override void Remove(object value)
        {
            this.items.Remove((DbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            this.items.RemoveAt(this.IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return this.items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this.items[this.IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            this.items[index] = value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this.items[this.IndexOf(parameterName)] = value;
        }
    }
}
