using System;
using ApplianceRepair.CustomerService.Infrastructure;
using ApplianceRepair.CustomerService.Infrastructure.Persistence;
using MediatR;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace ApplianceRepair.CustomerService.Tests
{
    /// <summary>
    /// A fresh in-memory SQLite database, kept while this object lives, and the library composed on
    /// it; SQLite stands in for SQL Server.
    /// </summary>
    public sealed class SqliteDatabase : IDisposable
    {
        private readonly SqliteConnection _connection = new SqliteConnection("DataSource=:memory:");
        private readonly DbContextOptions<CustomerServiceDbContext> _options;
        private readonly ServiceProvider _services;

        public SqliteDatabase()
        {
            _connection.Open();
            _options = new DbContextOptionsBuilder<CustomerServiceDbContext>().UseSqlite(_connection).Options;
            _services = new ServiceCollection().AddCustomerService(o => o.UseSqlite(_connection)).BuildServiceProvider();
        }

        public CustomerServiceDbContext NewContext()
        {
            return new CustomerServiceDbContext(_options);
        }

        /// <summary>
        /// Sends the command in a scope of its own, as a host sends each request.
        /// </summary>
        public TResponse Send<TResponse>(IRequest<TResponse> request)
        {
            using var scope = _services.CreateScope();
            return scope.ServiceProvider.GetRequiredService<IMediator>().Send(request).GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            _services.Dispose();
            _connection.Dispose();
        }
    }
}
