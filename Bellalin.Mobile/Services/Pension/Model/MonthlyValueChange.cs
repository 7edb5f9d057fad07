/*
 * One month's point on a pension's value chart.
 */
using System;

namespace Bellalin.Mobile.Services.Pension.Model
{
    public class MonthlyValueChange
    {
        public DateTime Date { get; set; }

        public decimal Value { get; set; }
    }
}
