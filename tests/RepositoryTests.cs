/*
 * Checks the repositories directly against a seeded SQLite database, without commands. Each test
 * gets its own database. Writes go through one context and reads through a new one, so assertions
 * see only what was saved. The seed holds four customers and one New, customer-pay stove job
 * belonging to the customer Carter.
 */
using System;
using System.Linq;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.CustomerService.Infrastructure.Repositories;
using ApplianceRepair.SharedKernel.Enums;
using ApplianceRepair.SharedKernel.Model.Identity;
using ApplianceRepair.SharedKernel.ValueObjects;
using Xunit;

namespace ApplianceRepair.CustomerService.Tests
{
    public class RepositoryTests : IDisposable
    {
        private readonly SqliteDatabase _db = new SqliteDatabase();

        public void Dispose()
        {
            _db.Dispose();
        }

        /// <summary>
        /// Builds an Open job for any customer id. The customer need not exist, since these tests
        /// store jobs for random ids.
        /// </summary>
        private static Job NewJob(Guid customerId)
        {
            return Job.Create(new CustomerId(customerId), null, null, new Address("1 Main St.", "", "Spencer", "MA", "01562"),
                new ContactDetails("5550100001", ""), false, "", "", "No heat", "");
        }

        [Fact]
        public void FreshDatabaseHoldsTheSeededCustomersAndJob()
        {
            using var context = _db.NewContext();
            var customers = new CustomerRepository(context).List();
            var job = Assert.Single(new JobRepository(context).List());

            // Four seeded customers. The single seeded job belongs to Carter and keeps its
            // address, dashed phone and one stove appliance.
            Assert.Equal(4, customers.Count);
            Assert.Equal(customers.Single(c => c.LastName == "Carter").Id, job.CustomerId.Id);
            Assert.Equal("Spencer", job.Address.City);
            Assert.Equal("555-010-0005", job.ContactDetails.PhoneNumber);
            Assert.Equal(ApplianceType.Stove, Assert.Single(job.Appliances).ApplianceType);
        }

        [Fact]
        public void CustomerLookUps()
        {
            var customers = new CustomerRepository(_db.NewContext());

            Assert.Equal("Sam", Assert.Single(customers.GetCustomersByLastName("Carter")).FirstName);
            Assert.Equal("Lane", Assert.Single(customers.GetCustomersByPhoneNumber("555-010-0002")).LastName);
            // Carter, Lane and Reed are the seeded matches for "e". Both sides are sorted because
            // the repository's order is not asserted.
            Assert.Equal(new[] { "Carter", "Lane", "Reed" }, customers.GetCustomerSuggestions("e").Select(c => c.LastName).OrderBy(n => n));
            // A match needs both last name and phone: Lane with a different phone finds no one.
            Assert.Single(customers.GetExistingCustomer("Lane", "555-010-0002"));
            Assert.Empty(customers.GetExistingCustomer("Lane", "555-010-0001"));
        }

        [Fact]
        public void JobsByStatusAndByType()
        {
            var jobs = new JobRepository(_db.NewContext());

            // The seeded job is New and customer-pay, so Open and home-service find nothing.
            Assert.Single(jobs.GetJobsByStatus(JobStatus.New));
            Assert.Empty(jobs.GetJobsByStatus(JobStatus.Open));
            Assert.Single(jobs.GetJobsByType(JobType.CustomerPay));
            Assert.Empty(jobs.GetJobsByType(JobType.HomeService));
        }

        [Fact]
        public void OpenJobsAreThoseBeforeCancelled()
        {
            using var context = _db.NewContext();
            var jobs = new JobRepository(context);
            var customerId = Guid.NewGuid();
            // Add saves at once and returns the entity with its Id set.
            var open = jobs.Add(NewJob(customerId));
            var started = NewJob(customerId);
            started.MarkJobStarted();
            jobs.Add(started);
            var closed = NewJob(customerId);
            closed.MarkJobStarted();
            closed.MarkJobCompleted();
            jobs.Add(closed);
            var cancelled = NewJob(customerId);
            // Cancelled is set on the entity's Status through the context before Add saves it.
            context.Entry(cancelled).Property(j => j.Status).CurrentValue = JobStatus.Cancelled;
            jobs.Add(cancelled);
            // A job for another customer must not appear in the result.
            jobs.Add(NewJob(Guid.NewGuid()));

            var found = new JobRepository(_db.NewContext()).GetOpenJobsForCustomer(customerId);

            // Only the Open and started jobs come back, not the closed or cancelled ones. Ids are
            // sorted because the query's order is not fixed.
            Assert.Equal(new[] { open.Id, started.Id }.OrderBy(id => id), found.Select(j => j.Id).OrderBy(id => id));
        }

        [Fact]
        public void CustomerIsAddedUpdatedAndDeleted()
        {
            var customer = Customer.Create("Ann", "Lee", new Address("2 Elm St.", "", "Holden", "MA", "01520"),
                new ContactDetails("5550100009", ""));
            // Added through one context and read back through others, so every check sees the
            // saved row.
            var id = new CustomerRepository(_db.NewContext()).Add(customer).Id;

            var customers = new CustomerRepository(_db.NewContext());
            var stored = customers.GetById(id);
            stored.UpdateAddress(new Address("3 Oak St.", "", "Holden", "MA", "01520"));
            customers.Update(stored);
            // Find gives the same result as GetById: the updated street.
            Assert.Equal("3 Oak St.", new CustomerRepository(_db.NewContext()).Find(id).Address.StreetLine1);

            customers.Delete(stored);
            Assert.Null(new CustomerRepository(_db.NewContext()).GetById(id));
        }

        [Fact]
        public void JobIsAddedUpdatedAndDeleted()
        {
            var job = NewJob(Guid.NewGuid());
            job.UpdateAppliance(new Appliance(ApplianceType.Stove, "GE", "JB645", "S1"));
            // A second UpdateAppliance adds rather than replaces, so two appliances are stored.
            job.UpdateAppliance(new Appliance(ApplianceType.Stove, "GE", "JB700", "S2"));
            var id = new JobRepository(_db.NewContext()).Add(job).Id;

            var jobs = new JobRepository(_db.NewContext());
            var stored = jobs.GetById(id);
            Assert.Equal(2, stored.Appliances.Count);
            stored.UpdateNotes("Part ordered");
            jobs.Update(stored);
            Assert.Equal("Part ordered", new JobRepository(_db.NewContext()).Find(id).Notes);

            jobs.Delete(stored);
            Assert.Null(new JobRepository(_db.NewContext()).GetById(id));
        }
    }
}
