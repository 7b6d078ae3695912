using System;
using System.Collections.Generic;

namespace SimConnectClient.Modules.Models
{
    /// <summary>
    /// Rolling average over the last samples.
    /// </summary>
    class AvgModule_Rolling
    {
        private readonly Queue<float> _samples = new Queue<float>();
        private readonly int _size;
        private readonly int _decimals;
        private double _sum = 0;

        /// <summary>
        /// size: number of samples averaged; decimals: digits the average is rounded to.
        /// </summary>
        public AvgModule_Rolling(int size, int decimals)
        {
            _size = Math.Max(1, size);
            _decimals = decimals;
        }

        public void Sample(float value)
        {
            _samples.Enqueue(value);
            _sum += value;
            if (_samples.Count > _size) _sum -= _samples.Dequeue();
        }

        /// <summary>
        /// The average of the samples held, 0 before the first sample.
        /// </summary>
        public float Avg => _samples.Count == 0 ? 0.0f : (float)Math.Round(_sum / _samples.Count, _decimals);
    }
}
