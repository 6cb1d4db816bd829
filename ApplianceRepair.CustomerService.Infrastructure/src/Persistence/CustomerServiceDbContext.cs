/*
 * Maps the customer-service domain onto a relational database through Entity Framework Core. The
 * constructor makes sure the database exists as soon as a context is created. OnModelCreating
 * first marks the identity types as owned values, then configures the Customer, Job and Visit
 * entities, and finally adds the seed rows from ModelBuilderExtentions.Seed. The column sizes,
 * owned value objects, enum-to-string conversions, GetDate() defaults and row-version tokens set
 * here decide the schema that EnsureCreated builds.
 */
using System;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.SharedKernel.Enums;
using ApplianceRepair.SharedKernel.Model.Identity;
using ApplianceRepair.SharedKernel.ValueObjects;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace ApplianceRepair.CustomerService.Infrastructure.Persistence
{
    /// <summary>
    /// Exposes the Jobs and Customers sets, and holds the model rules that turn both of them, and
    /// the types they own, into tables.
    /// </summary>
    public class CustomerServiceDbContext : DbContext
    {
        public CustomerServiceDbContext(DbContextOptions<CustomerServiceDbContext> options) : base(options)
        {
            // EnsureCreated builds the database and its schema from the current model only when no
            // database exists yet, and it does not apply migrations. Because this runs in the
            // constructor, every new context checks the database before it is first used.
            Database.EnsureCreated();
        }

        public DbSet<Job> Jobs { get; set; }

        public DbSet<Customer> Customers { get; set; }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            base.OnModelCreating(builder);

            // The identity types are values owned by the entity that holds them, not tables of
            // their own.
            builder.Owned<JobId>();
            builder.Owned<CustomerId>();
            builder.Owned<TechnicianId>();
            builder.Owned<OrderId>();

            builder.Entity<Customer>(ConfigureCustomer);

            builder.Entity<Job>(ConfigureJob);

            builder.Entity<Visit>(ConfigureVisit);

            // Seeding runs last, after every entity and owned type above is configured, so the
            // seed rows can target the owned types and the keys defined here.
            builder.Seed();
        }

        private void ConfigureCustomer(EntityTypeBuilder<Customer> builder)
        {
            builder.ToTable(nameof(Customer));
            // EF Core loads and saves the Jobs navigation through its backing field rather than
            // through the property accessor.
            builder.Metadata.FindNavigation(nameof(Customer.Jobs))
                .SetPropertyAccessMode(PropertyAccessMode.Field);

            builder.Property(c => c.FirstName)
                .IsRequired()
                .HasMaxLength(25);

            builder.Property(c => c.LastName)
                .IsRequired()
                .HasMaxLength(25);

            // With OwnsOne, the address columns go into the Customer table by default rather than
            // into a table of their own, and the limits below size those columns.
            builder.OwnsOne(c => c.Address, a =>
            {
                a.Property(c => c.StreetLine1).HasMaxLength(40);
                a.Property(c => c.StreetLine2).HasMaxLength(20);
                a.Property(c => c.City).HasMaxLength(30);
                a.Property(c => c.State).HasMaxLength(2);
                a.Property(c => c.ZipCode).HasMaxLength(5);
            });

            builder.OwnsOne(c => c.ContactDetails, cd =>
            {
                cd.Property(c => c.PhoneNumber).HasMaxLength(14);
                cd.Property(c => c.Email).HasMaxLength(40);
            });

            // GetDate() is evaluated by the database, so an insert that leaves CreatedOn unset
            // takes the server's current time.
            builder.Property(c => c.CreatedOn)
                .HasDefaultValueSql("GetDate()");

            // As a row version, Timestamp is set by the database and checked on update; an update
            // or delete whose stored version has changed since the row was read fails with a
            // concurrency exception instead of overwriting.
            builder.Property(c => c.Timestamp)
                .IsRowVersion();

            // Separate indexes on first name and last name let lookups on either column avoid a
            // full table scan.
            builder.HasIndex(c => c.FirstName).HasName(@"Index_Customer_FirstName");
            builder.HasIndex(c => c.LastName).HasName(@"Index_Customer_LastName");
        }

        private void ConfigureJob(EntityTypeBuilder<Job> builder)
        {
            // The table takes its name from the Jobs set ("Jobs"), while the customer table takes
            // the entity name ("Customer").
            builder.ToTable(nameof(Jobs));

            builder.Property(j => j.Id).IsRequired();

            builder.Property(j => j.TenantFirstName).IsRequired(false).HasMaxLength(25);

            builder.Property(j => j.TenantLastName).IsRequired(false).HasMaxLength(25);

            builder.Property(j => j.ReasonForService).IsRequired().HasMaxLength(100);

            builder.Property(j => j.Notes).IsRequired(false).HasMaxLength(255);

            // With EnumToStringConverter the column stores the enum member's name, such as
            // CustomerPay, rather than its number.
            builder.Property(j => j.Type).HasDefaultValueSql("0").HasConversion(new EnumToStringConverter<JobType>());

            builder.Property(j => j.Status).HasDefaultValueSql("0").HasConversion(new EnumToStringConverter<JobStatus>());

            builder.OwnsOne(j => j.Address, a =>
            {
                a.Property(j => j.StreetLine1).HasMaxLength(40);
                a.Property(j => j.StreetLine2).HasMaxLength(20);
                a.Property(j => j.City).HasMaxLength(30);
                a.Property(j => j.State).HasMaxLength(2);
                a.Property(j => j.ZipCode).HasMaxLength(5);
            });

            builder.OwnsOne(j => j.ContactDetails, cd =>
            {
                cd.Property(j => j.PhoneNumber).HasMaxLength(14);
                cd.Property(j => j.Email).HasMaxLength(40);
            });

            // Appliances are saved in a table of their own, one row per appliance, and each row is
            // tied to its job through the JobId foreign key.
            builder.OwnsMany(p => p.Appliances, a =>
            {
                a.WithOwner().HasForeignKey("JobId");

                // Id is a shadow property with no field in the appliance class. Together with
                // JobId it forms the composite key, so an appliance only needs to be unique within
                // its job.
                a.Property<Guid>("Id");

                a.HasKey("JobId", "Id");

                a.Property(j => j.Manufacturer).HasMaxLength(30);

                a.Property(j => j.Model).HasMaxLength(40);

                a.Property(j => j.Serial).HasMaxLength(40);

                a.Property(j => j.ApplianceType).HasDefaultValueSql("0").HasConversion(new EnumToStringConverter<ApplianceType>());
            });

            builder.Property(j => j.CreatedOn)
                .HasDefaultValueSql("GetDate()");

            builder.Property(j => j.Timestamp)
                .IsRowVersion();
        }

        private void ConfigureVisit(EntityTypeBuilder<Visit> builder)
        {
            builder.ToTable("Visits");

            // TimeSpent is an owned value, so its Start and End are stored as columns of the
            // Visits table.
            builder.OwnsOne(v => v.TimeSpent, t =>
            {
                // The "datetime2" column type keeps the time of day on Start and End as well as the
                // date.
                t.Property(p => p.Start).HasColumnType("datetime2");
                t.Property(p => p.End).HasColumnType("datetime2");
            });
        }

        /// <summary>
        /// Configures Order as the dependent side of a one-to-one link to Job, stores every money
        /// amount as the SQL Server Money type, and adds the same GetDate() and row-version rules
        /// that Customer and Job use.
        /// </summary>
        private void ConfigureOrder(EntityTypeBuilder<Order> builder)
        {
            builder.ToTable("Orders");

            builder.HasOne<Job>().WithOne().HasForeignKey<Order>();

            builder.Metadata.FindNavigation(nameof(Order.Payments))
                .SetPropertyAccessMode(PropertyAccessMode.Field);

            builder.Property(o => o.TaxableLabor).HasColumnType("Money");

            builder.Property(o => o.MaterialCost).HasColumnType("Money");

            builder.Property(o => o.TotalTax).HasColumnType("Money");

            builder.Property(o => o.JobRate).HasColumnType("Money");

            builder.Property(o => o.ServiceCharge).HasColumnType("Money");

            builder.Property(o => o.DiscountAmount)
                .HasColumnType("Money")
                .HasDefaultValue(decimal.Zero)
                .HasDefaultValueSql("$0.00");

            builder.Property(o => o.SubTotal).HasColumnType("Money");

            builder.Property(o => o.TotalCost).HasColumnType("Money");

            builder.Property(o => o.CreatedOn)
                .HasDefaultValueSql("GetDate()");

            builder.Property(o => o.Timestamp)
                .IsRowVersion();
        }

        /// <summary>
        /// Stores the Deposit, ARDue and ARPaid amounts of a payment as Money columns in the
        /// Payments table.
        /// </summary>
        private void ConfigurePayment(EntityTypeBuilder<Payment> builder)
        {
            builder.ToTable("Payments");

            builder.Property(p => p.Deposit).HasColumnType("Money");

            builder.Property(p => p.ARDue).HasColumnType("Money");

            builder.Property(p => p.ARPaid).HasColumnType("Money");
        }

        private void ConfigureAddress(EntityTypeBuilder<Address> builder)
        {
        }
    }
}
