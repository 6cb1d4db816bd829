/*
 * Runs the command set once against an in-memory database and prints how each command ends. Main
 * creates a customer, sends two equal job commands, updates and deletes, then sends a command that
 * fails validation and a delete for an unknown id. Send turns each outcome into one console line.
 * Ids taken from earlier results feed later commands, so the order of sends matters.
 */
using ApplianceRepair.CustomerService.Application.Commands.Customers.CreateCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Customers.DeleteCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Customers.UpdateCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob;
using ApplianceRepair.CustomerService.Application.Commands.Jobs.DeleteJob;
using ApplianceRepair.CustomerService.Application.Exceptions;
using ApplianceRepair.CustomerService.Application.Interfaces;
using ApplianceRepair.CustomerService.Application.Models;
using ApplianceRepair.CustomerService.Infrastructure;
using ApplianceRepair.SharedKernel.Enums;
using FluentValidation;
using MediatR;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace ApplianceRepair.CustomerService.Example
{
    /// <summary>
    /// A caller of the library: composes it on a fresh in-memory SQLite database, which stands in
    /// for SQL Server, and sends each command in a scope of its own, printing the result.
    /// </summary>
    public static class Program
    {
        public static async Task Main()
        {
            // An in-memory SQLite database lasts only while its connection stays open. The
            // connection is opened here and kept for all of Main, and every context the provider
            // builds uses it.
            using var connection = new SqliteConnection("DataSource=:memory:");
            connection.Open();
            using var services = new ServiceCollection()
                .AddCustomerService(options => options.UseSqlite(connection))
                .BuildServiceProvider();

            // The cast assumes success. Result then holds the new customer's Guid, which the
            // update and delete below reuse.
            var customer = (ICommandResult)await Send(services, "Create a customer", new CreateCustomerCommand
            {
                FirstName = "Ann", LastName = "Lee", StreetLine1 = "2 Elm St.", StreetLine2 = "Apt 1",
                City = "Holden", State = "MA", Zipcode = "01520", PhoneNumber = "5550100009"
            });
            // The handler writes the customer it found back onto the command, so each send gets a
            // new one.
            CreateJobCommand NewJob() => new CreateJobCommand
            {
                FirstName = "Tom", LastName = "Hale", StreetLine1 = "9 Pine Rd.", StreetLine2 = "Unit 3",
                City = "Spencer", State = "MA", ZipCode = "01562", PhoneNumber = "5550100011",
                ReasonForService = "Oven will not heat",
                Appliances = new List<ApplianceDTO> { new ApplianceDTO { ApplianceType = ApplianceType.Stove, Age = "05", Manufacturer = "GE" } }
            };
            // No customer with this name and phone exists yet, so the handler creates one along
            // with the job. Result is the job's Guid.
            var jobResult = (ICommandResult)await Send(services, "Create a job for a new customer", NewJob());
            // The same name and phone now match a customer with an open job, so this send is
            // refused with a failure message and prints as Refused.
            await Send(services, "Create a second job for the same last name and phone", NewJob());
            await Send(services, "Update the customer", new UpdateCustomerCommand
            {
                Id = (Guid)customer.Result, FirstName = "Anna", LastName = "Lee", StreetLine1 = "3 Oak St.",
                StreetLine2 = "Apt 2", City = "Holden", State = "MA", Zipcode = "01520", PhoneNumber = "5550100009"
            });
            // Removes the first job. The customer remains until the next send.
            await Send(services, "Delete the job", new DeleteJobCommand { Id = (Guid)jobResult.Result });
            await Send(services, "Delete the customer", new DeleteCustomerCommand { Id = (Guid)customer.Result });
            // This command fails its validators, so Send prints each invalid property and returns
            // null.
            await Send(services, "Create a customer with no name and a bad phone number", new CreateCustomerCommand
            {
                StreetLine1 = "2 Elm St.", StreetLine2 = "Apt 1", City = "Holden", PhoneNumber = "call me"
            });
            // A random id matches no job, so the handler throws NotFoundException, which Send
            // prints.
            await Send(services, "Delete an unknown job", new DeleteJobCommand { Id = Guid.NewGuid() });
        }

        /// <summary>
        /// Sends as object, so MediatR picks the handler by the command's runtime type. A new scope
        /// per send gives each command a fresh context and repositories. Returns the response, or
        /// null after a caught exception.
        /// </summary>
        private static async Task<object> Send(IServiceProvider services, string title, object command)
        {
            Console.WriteLine($"== {title}");
            using var scope = services.CreateScope();
            try
            {
                var response = await scope.ServiceProvider.GetRequiredService<IMediator>().Send(command);
                // Responses that are not command results, such as those from commands with no
                // result, just print Done.
                if (response is ICommandResult result)
                {
                    Console.WriteLine(result.IsSuccess ? $"Done: {result.Result}" : $"Refused: {result.FailureMessage}");
                }
                else
                {
                    Console.WriteLine("Done.");
                }
                return response;
            }
            catch (ValidationException e)
            {
                Console.WriteLine("Invalid: " + string.Join("; ", e.Errors.Select(f => $"{f.PropertyName}: {f.ErrorMessage}")));
            }
            catch (NotFoundException e)
            {
                Console.WriteLine("Not found: " + e.Message);
            }
            return null;
        }
    }
}
