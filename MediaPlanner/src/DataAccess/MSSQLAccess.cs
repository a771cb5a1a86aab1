/*
 * Runs parameterized SQL: each public method opens its own connection from the stored connection
 * string, runs one command built by CreateCommand, and disposes both before returning. Calls share
 * no connection or transaction, so two calls are never atomic together. Select buffers every row
 * into a DataTable, Query maps each row through a callback, Scalar returns one value and Execute
 * the affected row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace MediaPlanner.DataAccess.MSSQLAccess
{
	/// <summary>
	/// Runs the planner's SQL on its database server. The code was written for SQL Server;
	/// PostgreSQL stands in for it here, reached through Npgsql with @name parameters.
	/// </summary>
	public class SqlConnector
	{
		private readonly string connectionString;

		public SqlConnector(string connectionString)
		{
			this.connectionString = connectionString;
		}

		private NpgsqlCommand CreateCommand(NpgsqlConnection connection, string sql, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			NpgsqlCommand command = new NpgsqlCommand(sql, connection);
			// A null parameter list gives a command with no parameters; a null value is sent as
			// DBNull so the database receives SQL NULL.
			if (parameters != null)
				foreach (KeyValuePair<string, object> parameter in parameters)
					command.Parameters.AddWithValue(parameter.Key, parameter.Value ?? DBNull.Value);
			return command;
		}

		public DataTable Select(string sql, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				connection.Open();
				using (NpgsqlCommand command = CreateCommand(connection, sql, parameters))
				using (NpgsqlDataReader reader = command.ExecuteReader())
				{
					DataTable table = new DataTable();
					// Load reads every row while reader and connection are open, so the table
					// stays usable after both are disposed.
					table.Load(reader);
					return table;
				}
			}
		}

		public List<T> Query<T>(string sql, Func<IDataRecord, T> map, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			List<T> result = new List<T>();
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				connection.Open();
				using (NpgsqlCommand command = CreateCommand(connection, sql, parameters))
				using (NpgsqlDataReader reader = command.ExecuteReader())
					while (reader.Read())
						result.Add(map(reader));
			}
			return result;
		}

		public object Scalar(string sql, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				connection.Open();
				using (NpgsqlCommand command = CreateCommand(connection, sql, parameters))
					return command.ExecuteScalar();
			}
		}

		public int Execute(string sql, IEnumerable<KeyValuePair<string, object>> parameters)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
			{
				connection.Open();
				using (NpgsqlCommand command = CreateCommand(connection, sql, parameters))
					return command.ExecuteNonQuery();
			}
		}
	}
}
