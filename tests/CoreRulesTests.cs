/*
 * Checks domain rules with no database: the order of job status changes, refusal of a duplicate
 * job id on a customer, the job id an order needs, and the amount and check-number rules for a
 * payment. Refused changes either leave the object as it was or throw argument exceptions,
 * depending on the type.
 */
using System;
using System.Collections.Generic;
using ApplianceRepair.CustomerService.Core.Model.Customers;
using ApplianceRepair.CustomerService.Core.Model.Jobs;
using ApplianceRepair.SharedKernel.Enums;
using ApplianceRepair.SharedKernel.Model.Identity;
using ApplianceRepair.SharedKernel.ValueObjects;
using Xunit;

namespace ApplianceRepair.CustomerService.Tests
{
    public class CoreRulesTests
    {
        [Fact]
        public void JobMovesOpenToInProgressToClosedOnlyInThatOrder()
        {
            var job = Job.Create(new CustomerId(Guid.NewGuid()), null, null, new Address("1 Main St.", "", "Spencer", "MA", "01562"),
                new ContactDetails("5550100001", ""), false, "", "", "Stove will not heat", "");
            Assert.Equal(JobStatus.Open, job.Status);

            // Completing an Open job is ignored without an exception; the status stays Open.
            job.MarkJobCompleted();
            Assert.Equal(JobStatus.Open, job.Status);

            job.MarkJobStarted();
            Assert.Equal(JobStatus.InProgress, job.Status);

            // Once Closed, a later start has no effect, so the final status stays Closed.
            job.MarkJobCompleted();
            job.MarkJobStarted();
            Assert.Equal(JobStatus.Closed, job.Status);
        }

        [Fact]
        public void CustomerRefusesTheSameJobIdTwice()
        {
            var customer = new Customer(Guid.NewGuid());
            var jobId = Guid.NewGuid();
            customer.AddToJobs(new JobId(jobId));

            // The duplicate throws ArgumentException and the first entry is kept, leaving one job.
            Assert.Throws<ArgumentException>(() => customer.AddToJobs(new JobId(jobId)));
            Assert.Single(customer.Jobs);
        }

        [Fact]
        public void OrderCreateRefusesAnEmptyJobId()
        {
            // Only the job id differs between the two calls: Guid.Empty throws
            // ArgumentOutOfRangeException, while a new Guid builds an order.
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                Order.Create(new JobId(Guid.Empty), 10, 0, 0, 0, 0, 0, 10, 10, new List<Payment>()));
            Assert.NotNull(Order.Create(new JobId(Guid.NewGuid()), 10, 0, 0, 0, 0, 0, 10, 10, new List<Payment>()));
        }

        [Fact]
        public void PaymentNeedsAnAmountAndTakesACheckNumberOnlyByCheck()
        {
            // All amounts zero throws. The next line gives a check number with Cash, which also
            // throws.
            Assert.Throws<ArgumentException>(() => new Payment(0, 0, 0, "", "", PaymentMethod.Cash));
            Assert.Throws<ArgumentException>(() => new Payment(50, 0, 0, "1001", "", PaymentMethod.Cash));
            // Two payments built from the same arguments compare equal, so Payment has value
            // equality.
            Assert.Equal(new Payment(0, 50, 0, "1001", "", PaymentMethod.Check), new Payment(0, 50, 0, "1001", "", PaymentMethod.Check));
        }
    }
}
