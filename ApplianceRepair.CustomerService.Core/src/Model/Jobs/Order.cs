/*
 * Order records the money figures of a job's bill, its payments, and an Open or Closed status.
 * Create stores every amount exactly as passed and derives none from another, so a total that
 * disagrees with its parts is kept unchanged. Public properties expose the amounts, but only code
 * inside the class can set them. Status moves only from Open to Closed.
 */
using ApplianceRepair.SharedKernel;
using ApplianceRepair.SharedKernel.Enums;
using ApplianceRepair.SharedKernel.Model.Identity;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ApplianceRepair.CustomerService.Core.Model.Jobs
{
    public class Order : BaseEntity<Guid>
    {
        public JobId JobId { get; set; }
        public OrderStatus Status { get; private set; } = OrderStatus.Open;
        public bool IsPaid { get; private set; } = false;

        /// <summary>
        /// Hiding the backing fields from the debugger leaves only the matching properties visible
        /// in watch windows, so each amount is not shown twice.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal taxableLabor = 0.0M;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal materialCost = 0.0M;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal totalTax = 0.0M;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal jobRate = 0.0M;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal serviceCharge = 0.0M;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal discountAmount = 0.0M;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal subTotal = 0.0M;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal totalCost = 0.0M;

        public decimal TaxableLabor { get { return taxableLabor; } private set { taxableLabor = value; } }
        public decimal MaterialCost { get { return materialCost; } private set { materialCost = value; } }
        public decimal TotalTax { get { return totalTax; } private set { totalTax = value; } }
        public decimal JobRate { get { return jobRate; } private set { jobRate = value; } }
        public decimal ServiceCharge { get { return serviceCharge; } private set { serviceCharge = value; } }
        public decimal DiscountAmount { get { return discountAmount; } private set { discountAmount = value; } }
        public decimal SubTotal { get { return subTotal; } private set { subTotal = value; } }
        public decimal TotalCost { get { return totalCost; } private set { totalCost = value; } }

        /// <summary>
        /// Payments wraps this list in a read-only view. The list is the same one handed to Create,
        /// so later changes the caller makes to it show through Payments, and a null list makes
        /// reading Payments throw.
        /// </summary>
        private List<Payment> _payments = new List<Payment>();
        public IReadOnlyCollection<Payment> Payments => _payments.AsReadOnly();

        public Order(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Create uses this constructor and then sets every property through an object initializer.
        /// </summary>
        private Order()
        {
        }

        public static Order Create(JobId jobId, decimal taxableLabor, decimal materialCost, decimal totalTax, decimal jobRate,
            decimal serviceCharge, decimal discountAmount, decimal subTotal, decimal totalCost, List<Payment> payments)
        {
            // Only jobId is checked before construction; the amounts and the payments list are not
            // validated.
            Guard.ForLessEqualZero(jobId, nameof(jobId));

            return new Order
            {
                JobId = jobId,
                TaxableLabor = taxableLabor, 
                MaterialCost = materialCost, 
                TotalTax = totalTax, 
                JobRate = jobRate,
                ServiceCharge = serviceCharge, 
                DiscountAmount = discountAmount, 
                SubTotal = subTotal, 
                TotalCost = totalCost,
                _payments = payments
            };
        }

        /// <summary>
        /// Closing is one-way: only an Open order changes, and a Closed order stays Closed.
        /// </summary>
        public void MarkOrderClosed()
        {
            if (Status == OrderStatus.Open)
            {
                Status = OrderStatus.Closed;
            }
        }
    }
}
