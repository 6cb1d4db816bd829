/*
 * Tests each command through the whole pipeline of validators, handler and repositories. xUnit
 * builds a new instance per test, so each test gets its own database, which Dispose removes.
 * Commands go through _db.Send, and state is checked with repositories on new contexts, so
 * assertions read what was saved rather than tracked objects. The customer and job helpers share
 * last name Lee, phone and address, so a customer made by one is the match a job from the other
 * looks up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ApplianceRepair.CustomerService.Application.Commands.Customers.CreateCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Customers.DeleteCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Customers.UpdateCustomer;
using ApplianceRepair.CustomerService.Application.Commands.Jobs.CreateJob;
using ApplianceRepair.CustomerService.Application.Commands.Jobs.DeleteJob;
using ApplianceRepair.CustomerService.Application.Exceptions;
using ApplianceRepair.CustomerService.Application.Models;
using ApplianceRepair.CustomerService.Application.Queries.Models;
using ApplianceRepair.CustomerService.Infrastructure.Repositories;
using ApplianceRepair.SharedKernel.Enums;
using FluentValidation;
using Xunit;

namespace ApplianceRepair.CustomerService.Tests
{
    public class CommandTests : IDisposable
    {
        /// <summary>
        /// One database per test instance. The seed already holds one job, which JobCount includes.
        /// </summary>
        private readonly SqliteDatabase _db = new SqliteDatabase();

        public void Dispose()
        {
            _db.Dispose();
        }

        /// <summary>
        /// Email is empty yet passes the validators. Only the last name varies, so two calls with
        /// the default give two customers with the same name and phone.
        /// </summary>
        private static CreateCustomerCommand NewCustomer(string lastName = "Lee")
        {
            return new CreateCustomerCommand
            {
                FirstName = "Ann", LastName = lastName, StreetLine1 = "2 Elm St.", StreetLine2 = "Apt 1",
                City = "Holden", State = "MA", Zipcode = "01520", PhoneNumber = "5550100009", Email = ""
            };
        }

        /// <summary>
        /// CustomerId stays at its default, so the handler finds or creates the customer from the
        /// name and phone.
        /// </summary>
        private static CreateJobCommand NewJob(string lastName = "Lee")
        {
            return new CreateJobCommand
            {
                FirstName = "Ann", LastName = lastName, StreetLine1 = "2 Elm St.", StreetLine2 = "Apt 1",
                City = "Holden", State = "MA", ZipCode = "01520", PhoneNumber = "5550100009",
                ReasonForService = "Oven will not heat",
                Appliances = new List<ApplianceDTO> { new ApplianceDTO { ApplianceType = ApplianceType.Stove, Age = "05", Manufacturer = "GE" } }
            };
        }

        /// <summary>
        /// Fails the test with the handler's own failure message when the job is refused.
        /// </summary>
        private Guid CreateJob(CreateJobCommand command)
        {
            var result = _db.Send(command);
            Assert.True(result.IsSuccess, result.FailureMessage);
            return (Guid)result.Result;
        }

        private int JobCount()
        {
            // Counts every stored job, seeded one included. A count of 1 means no job was added.
            return new JobRepository(_db.NewContext()).List().Count;
        }

        [Fact]
        public void CreateCustomerStoresItAndReturnsItsId()
        {
            var result = _db.Send(NewCustomer());

            Assert.True(result.IsSuccess);
            // Reads through a new context, so the last name comes from the stored row.
            Assert.Equal("Lee", new CustomerRepository(_db.NewContext()).GetById((Guid)result.Result).LastName);
            var oneLine = NewCustomer("Kerr");
            // A null second street line and a phone with brackets and spaces are both accepted.
            oneLine.StreetLine2 = null;
            oneLine.PhoneNumber = "(555) 010-0011";
            Assert.True(_db.Send(oneLine).IsSuccess);
        }

        [Fact]
        public void UpdateCustomerChangesTheStoredFields()
        {
            var id = (Guid)_db.Send(NewCustomer()).Result;
            var update = new UpdateCustomerCommand
            {
                Id = id, FirstName = "Anna", LastName = "Lee", StreetLine1 = "3 Oak St.", StreetLine2 = "Apt 2",
                City = "Holden", State = "MA", Zipcode = "01520", PhoneNumber = "5550100010", Email = "anna@mail.example"
            };

            // The result is not checked here; reading the row back proves the update.
            _db.Send(update);

            var stored = new CustomerRepository(_db.NewContext()).GetById(id);
            Assert.Equal("Anna", stored.FirstName);
            Assert.Equal("3 Oak St.", stored.Address.StreetLine1);
            Assert.Equal("anna@mail.example", stored.ContactDetails.Email);
            // An empty second street line and a dashed phone pass, and the phone is stored with
            // its dashes.
            update.StreetLine2 = "";
            update.PhoneNumber = "555-010-0010";
            _db.Send(update);
            Assert.Equal("555-010-0010", new CustomerRepository(_db.NewContext()).GetById(id).ContactDetails.PhoneNumber);
            // An unknown id throws NotFoundException rather than returning a failure result.
            update.Id = Guid.NewGuid();
            Assert.Throws<NotFoundException>(() => _db.Send(update));
        }

        [Fact]
        public void DeleteCustomerRemovesIt()
        {
            var id = (Guid)_db.Send(NewCustomer()).Result;

            _db.Send(new DeleteCustomerCommand { Id = id });

            Assert.Null(new CustomerRepository(_db.NewContext()).GetById(id));
            // Deleting the same id a second time finds nothing, so it throws.
            Assert.Throws<NotFoundException>(() => _db.Send(new DeleteCustomerCommand { Id = id }));
        }

        [Fact]
        public void CreateJobForANewCustomerStoresBoth()
        {
            var jobId = CreateJob(NewJob());

            // Exactly one Lee exists, so the handler created the customer, and the job points at
            // that customer's id.
            var customer = Assert.Single(new CustomerRepository(_db.NewContext()).GetCustomersByLastName("Lee"));
            var job = new JobRepository(_db.NewContext()).GetById(jobId);
            Assert.Equal(customer.Id, job.CustomerId.Id);
            Assert.Equal("GE", Assert.Single(job.Appliances).Manufacturer);
            // A new job starts Open, unlike the seeded job, which is New.
            Assert.Equal(JobStatus.Open, job.Status);
            var oneLine = NewJob("Kerr");
            oneLine.StreetLine2 = "";
            oneLine.PhoneNumber = "(555) 010-0011";
            // A one-digit age passes, while "x" fails in the validator test below.
            oneLine.Appliances[0].Age = "7";
            CreateJob(oneLine);
        }

        [Fact]
        public void CreateJobIsRefusedWhileTheCustomerHasAnOpenJob()
        {
            CreateJob(NewJob());

            // Same name and phone find the customer, whose first job is still Open. Two jobs
            // remain: the seeded one plus the first.
            var result = _db.Send(NewJob());

            Assert.Equal("This Customer already has Open Jobs!", result.FailureMessage);
            Assert.Equal(2, JobCount());
        }

        [Fact]
        public void CreateJobForAKnownCustomerWithOnlyClosedJobs()
        {
            var firstId = CreateJob(NewJob());
            var jobs = new JobRepository(_db.NewContext());
            var first = jobs.GetById(firstId);
            // Starting then completing moves the job to Closed. Update saves it through the
            // repository's own context.
            first.MarkJobStarted();
            first.MarkJobCompleted();
            jobs.Update(first);

            // The customer's only job is closed, so the second job is accepted and attached to the
            // same customer, with no new customer made.
            var job = new JobRepository(_db.NewContext()).GetById(CreateJob(NewJob()));

            Assert.Equal(first.CustomerId.Id, job.CustomerId.Id);
            Assert.Single(new CustomerRepository(_db.NewContext()).GetCustomersByLastName("Lee"));
        }

        [Fact]
        public void CreateJobWhenTwoCustomersMatchListsThem()
        {
            // Two identical customers make the job's name and phone lookup ambiguous.
            _db.Send(NewCustomer());
            _db.Send(NewCustomer());

            var result = _db.Send(NewJob());

            // The failure carries a CustomerListDTO with both matches as its Result. No job is
            // stored, so only the seeded job counts.
            Assert.True(result.IsFailure);
            Assert.Equal(2, ((CustomerListDTO)result.Result).Customers.Count(c => c.LastName == "Lee"));
            Assert.Equal(1, JobCount());
        }

        [Fact]
        public void CreateJobForAGivenCustomerId()
        {
            var customerId = (Guid)_db.Send(NewCustomer("Kerr")).Result;
            var command = NewJob();
            // A given CustomerId is used as is, even though the command's last name is Lee and the
            // customer's is Kerr, so no Lee customer is created.
            command.CustomerId = customerId;

            var job = new JobRepository(_db.NewContext()).GetById(CreateJob(command));

            Assert.Equal(customerId, job.CustomerId.Id);
            Assert.Empty(new CustomerRepository(_db.NewContext()).GetCustomersByLastName("Lee"));
        }

        [Fact]
        public void DeleteJobRemovesIt()
        {
            var id = CreateJob(NewJob());

            _db.Send(new DeleteJobCommand { Id = id });

            Assert.Null(new JobRepository(_db.NewContext()).GetById(id));
            Assert.Throws<NotFoundException>(() => _db.Send(new DeleteJobCommand { Id = id }));
        }

        [Fact]
        public void ValidatorsRefuseABadFieldBeforeTheHandler()
        {
            var customer = NewCustomer();
            customer.PhoneNumber = "call me";
            // The ValidationException comes before the handler runs, and its errors name the
            // property.
            Assert.Contains(Assert.Throws<ValidationException>(() => _db.Send(customer)).Errors, e => e.PropertyName == "PhoneNumber");

            // The random Id would throw NotFoundException in the handler. Getting
            // ValidationException instead shows the validators run first.
            var update = new UpdateCustomerCommand { Id = Guid.NewGuid(), FirstName = "Ann", LastName = "Lee", StreetLine1 = "2 Elm St.",
                StreetLine2 = "Apt 1", City = "Holden", PhoneNumber = "5550100009", Email = "not an email" };
            Assert.Contains(Assert.Throws<ValidationException>(() => _db.Send(update)).Errors, e => e.PropertyName == "Email");

            var job = NewJob();
            job.Appliances[0].Age = "x";
            // Errors on list items are named by index, as "Appliances[0].Age".
            Assert.Contains(Assert.Throws<ValidationException>(() => _db.Send(job)).Errors, e => e.PropertyName == "Appliances[0].Age");
            // Still 1, only the seeded job, so the refused job was never saved.
            Assert.Equal(1, JobCount());
        }
    }
}
