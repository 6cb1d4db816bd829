/*
 * Adds seed data to the EF Core model: four customers, each with an address and contact details,
 * and one job with its customer link, address, contact details and a single appliance. The owned
 * rows are matched to their owners through the same key values, so the relationships stay
 * consistent within one call to Seed.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using System;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.SharedKernel.ValueObjects;

namespace ApplianceRepair.CustomerService.Infrastructure.Persistence
{
    public static class ModelBuilderExtentions
    {
        /// <summary>
        /// Fresh Guids and the current UTC time are produced each time this runs, so the seed
        /// values differ from one build of the model to the next. The keys are shared only among
        /// the rows created in that single call.
        /// </summary>
        public static void Seed(this ModelBuilder modelBuilder)
        {
            // These four ids are the customers' primary keys, and the owned Address and
            // ContactDetails rows below reuse them as CustomerId.
            var id1 = Guid.NewGuid();
            var id2 = Guid.NewGuid();
            var id3 = Guid.NewGuid();
            var id4 = Guid.NewGuid();

            // HasData takes anonymous objects and matches them to the entity by property name, so
            // values can be given without the domain classes' constructors or setters.
            modelBuilder.Entity<Customer>().HasData(
                new
                {
                    Id = id1,
                    FirstName = "Sam",
                    LastName = "Carter",
                    CreatedOn = DateTimeOffset.UtcNow
                },
                new
                {
                    Id = id2,
                    FirstName = "Carter",
                    LastName = "Lane",
                    CreatedOn = DateTimeOffset.UtcNow
                },
                new
                {
                    Id = id3,
                    FirstName = "Lane",
                    LastName = "Brooks",
                    CreatedOn = DateTimeOffset.UtcNow
                },
                new
                {
                    Id = id4,
                    FirstName = "Brooks",
                    LastName = "Reed",
                    CreatedOn = DateTimeOffset.UtcNow
                }
            );

            // Owned rows carry no key of their own. Each address is attached to its customer
            // through CustomerId; for example, the first address has CustomerId set to id1, so it
            // belongs to the first customer.
            modelBuilder.Entity<Customer>().OwnsOne(x => x.Address)
                .HasData(
                new
                {
                    CustomerId = id1,
                    StreetLine1 = "1 Sample St.",
                    StreetLine2 = "Apt 2",
                    City = "Spencer",
                    State = "MA",
                    ZipCode = "01562"
                },
                new
                {
                    CustomerId = id2,
                    StreetLine1 = "7 Example rd.",
                    StreetLine2 = "",
                    City = "Holden",
                    State = "MA",
                    ZipCode = "01600"
                },
                new
                {
                    CustomerId = id3,
                    StreetLine1 = "32 Test st.",
                    StreetLine2 = "Apt 21",
                    City = "Worcester",
                    State = "MA",
                    ZipCode = "01609"
                },
                new
                {
                    CustomerId = id4,
                    StreetLine1 = "169 Sample st.",
                    StreetLine2 = "Suite 123",
                    City = "Boston",
                    State = "MA",
                    ZipCode = "06154"
                }
                );

            // Contact details are matched to customers in the same way, with one row per customer
            // id.
            modelBuilder.Entity<Customer>().OwnsOne(x => x.ContactDetails)
                .HasData(new
                {
                    CustomerId = id1,
                    PhoneNumber = "555-010-0001",
                    Email = "test1@mail.example",
                },
                 new
                 {
                     CustomerId = id2,
                     PhoneNumber = "555-010-0002",
                     Email = "test2@mail.example",
                 },
                 new
                 {
                     CustomerId = id3,
                     PhoneNumber = "555-010-0003",
                     Email = "test3@mail.example",
                 },
                 new
                 {
                     CustomerId = id4,
                     PhoneNumber = "555-010-0004",
                     Email = "test4@mail.example",
                 }
                );

            // jobId is the key of the only seeded job, and its owned rows below all use it as
            // JobId.
            var jobId = Guid.NewGuid();

            // The job starts with status New and type CustomerPay, with one appliance and no
            // repeats. Its string fields are empty rather than null; ReasonForService is required
            // in the model, so it must hold a value.
            modelBuilder.Entity<Job>().HasData(
                new
                {
                    Id = jobId,
                    IsForTenant = false,
                    IsPaid = false,
                    ApplianceCount = 1,
                    RepeatCount = 0,
                    IsRecall = false,
                    TenantFirstName = "",
                    TenantLastName = "",
                    ReasonForService = "",
                    Notes = "",
                    Status = SharedKernel.Enums.JobStatus.New,
                    Type = SharedKernel.Enums.JobType.CustomerPay,
                    CreatedOn = DateTimeOffset.UtcNow
                }
            );

            // The job's owned CustomerId is keyed by JobId and refers to the first customer.
            modelBuilder.Entity<Job>().OwnsOne(x => x.CustomerId)
                .HasData(new
                {
                    JobId = jobId,
                    Id = id1
                }
                );

            // The job address repeats the first customer's address values. It is a separate owned
            // row keyed by JobId, not a shared reference.
            modelBuilder.Entity<Job>().OwnsOne(x => x.Address)
                .HasData(new
                {
                    JobId = jobId,
                    StreetLine1 = "1 Sample St.",
                    StreetLine2 = "Apt 2",
                    City = "Spencer",
                    State = "MA",
                    ZipCode = "01562"
                }
                );

            modelBuilder.Entity<Job>().OwnsOne(x => x.ContactDetails)
                .HasData(new
                {
                    JobId = jobId,
                    PhoneNumber = "555-010-0005",
                    Email = "",
                }
                );

            // An appliance row needs both JobId and Id, because ConfigureJob makes the two
            // together the key of the appliance table. The Id is generated here for that reason.
            modelBuilder.Entity<Job>().OwnsMany(x => x.Appliances)
                .HasData(new
                {
                    JobId = jobId,
                    Id = Guid.NewGuid(),
                    Manufacturer = "Gallery",
                    Model = "GE",
                    Serial = "",
                    Notes = "",
                    ServiceCode = (short)4,
                    ApplianceType = SharedKernel.Enums.ApplianceType.Stove
                }
                );
        }
    }
}
