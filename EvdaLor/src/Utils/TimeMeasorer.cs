/*
 * Collects elapsed-time statistics in milliseconds. Measure starts a MeasurUnit, and disposing the
 * unit adds its elapsed time and one count to the owning TimeMeasurer. Passing other measurers to
 * Measure subtracts the same time from them, so time spent in a nested section is not counted in
 * the enclosing one.
 */
using System;
using System.Diagnostics;

namespace EvdaLor.Utils
{
    public class TimeMeasurer
    {
        private readonly string name;
        private double total;
        private int count;

        public TimeMeasurer(string name = null)
        {
            this.name = name;
            Reset();
        }

        /// <summary>
        /// With outer = A.Measure() running 100 ms and inner = B.Measure(A) taking 30 ms inside it,
        /// B records 30 and A nets 100 - 30 = 70. A's count still rises by one.
        /// </summary>
        public MeasurUnit Measure(params TimeMeasurer[] skipInMeasurer)
        {
            return new MeasurUnit(AddMeasure, skipInMeasurer);
        }

        public void Substruct(MeasurUnit unit)
        {
            // Only the total is reduced. The count is left alone, so AverageValue still divides by
            // the number of A's own measurements.
            total -= unit.ElpsedTime;
        }

        public void Reset()
        {
            total = 0;
            count = 0;
        }

        /// <summary>
        /// Returns 0 before any measurement instead of dividing by zero.
        /// </summary>
        public double AverageValue => this.count > 0 ? this.total/this.count : 0;

        public int Count => count;

        public double Total => total;

        private void AddMeasure(double time)
        {
            ++count;
            total += time;
        }

        public override string ToString()
        {
            return string.Format("{0}: avg={1:n2}ms total={2:n0}ms count={3}", name, AverageValue, Total, Count);
        }
    }

    public class MeasurUnit : IDisposable
    {
        private readonly Action<double> append;
        private readonly TimeMeasurer[] skipInMeasurers;
        private readonly Stopwatch sw;

        public MeasurUnit(Action<double> append, TimeMeasurer[] skipInMeasurers)
        {
            this.append = append;
            this.skipInMeasurers = skipInMeasurers;
            this.sw = Stopwatch.StartNew();
        }

        private Action<MeasurUnit> onComplete;

        public MeasurUnit DoOnComplete(Action<MeasurUnit> unit)
        {
            // Only one callback is kept. A later call replaces the earlier one.
            onComplete = unit;
            return this;
        }

        public void Dispose()
        {
            sw.Stop();
            // ElapsedMilliseconds is whole milliseconds, so sub-millisecond work records as 0.
            append(sw.ElapsedMilliseconds);
            foreach (var measurer in skipInMeasurers)
            {
                measurer?.Substruct(this);
            }
            // The callback runs after the time has been added and subtracted, so it sees updated
            // totals.
            onComplete?.Invoke(this);
        }

        public double ElpsedTime => sw.ElapsedMilliseconds;
    }
}
