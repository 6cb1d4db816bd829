using System;
using ApplianceRepair.CustomerService.Infrastructure.Persistence;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace ApplianceRepair.CustomerService.Tests
{
    /// <summary>
    /// A fresh in-memory SQLite database, kept while this object lives; SQLite stands in for SQL
    /// Server.
    /// </summary>
    public sealed class SqliteDatabase : IDisposable
    {
        private readonly SqliteConnection _connection = new SqliteConnection("DataSource=:memory:");

        public SqliteDatabase()
        {
            _connection.Open();
            Options = new DbContextOptionsBuilder<CustomerServiceDbContext>().UseSqlite(_connection).Options;
        }

        public DbContextOptions<CustomerServiceDbContext> Options { get; }

        public CustomerServiceDbContext NewContext()
        {
            return new CustomerServiceDbContext(Options);
        }

        public void Dispose()
        {
            _connection.Dispose();
        }
    }
}
