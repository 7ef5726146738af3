using System.Collections.Generic;

namespace dPvPVR7AIg1iQ6faUDS
{
    /// <summary>
    /// Moving average of the last samples; the average of no sample is 0.
    /// </summary>
    class SpeedMeter
    {
        private readonly int count;
        private readonly Queue<double> samples;
        private double total;

        public SpeedMeter(int count)
        {
            this.count = count;
            samples = new Queue<double>(count);
        }

        public void AddSample(double value)
        {
            samples.Enqueue(value);
            total += value;
            if (samples.Count > count)
            {
                total -= samples.Dequeue();
            }
        }

        public double Average
        {
            get
            {
                return samples.Count == 0 ? 0d : total / samples.Count;
            }
        }
    }
}
