/*
 * Composes the customer service into a service collection in one call, with the database provider
 * left to the caller.
 */
using ApplianceRepair.CustomerService.Application.Behaviours;
using ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob;
using ApplianceRepair.CustomerService.Core.Interfaces;
using ApplianceRepair.CustomerService.Infrastructure.Persistence;
using ApplianceRepair.CustomerService.Infrastructure.Repositories;
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace ApplianceRepair.CustomerService.Infrastructure
{
    public static class DependencyInjection
    {
        /// <summary>
        /// Registers the context on the caller's database options, the repositories, the command
        /// handlers with their validators run before them, and logging.
        /// </summary>
        public static IServiceCollection AddCustomerService(this IServiceCollection services, Action<DbContextOptionsBuilder> databaseOptions)
        {
            // Any type from the application assembly serves as the anchor. Handlers and validators
            // are found by scanning that assembly.
            var application = typeof(CreateJobCommand).Assembly;

            // The caller picks the provider here. The example passes UseSqlite on an open
            // connection.
            services.AddDbContext<CustomerServiceDbContext>(databaseOptions);
            // Repositories are scoped, like the context, so everything resolved in one scope
            // shares one context.
            services.AddScoped<ICustomerRepository, CustomerRepository>();
            services.AddScoped<IJobRepository, JobRepository>();
            services.AddMediatR(application);
            services.AddValidatorsFromAssembly(application);
            // The open generic wraps every request, so the validators run before the handler, and
            // a refused command throws ValidationException without reaching it.
            services.AddTransient(typeof(IPipelineBehavior<,>), typeof(ValidationBehaviour<,>));
            services.AddLogging();

            return services;
        }
    }
}
