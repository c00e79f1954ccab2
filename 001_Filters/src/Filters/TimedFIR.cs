/*
 * Sums the values pushed within the last duration seconds of game time and divides by duration,
 * giving a total per second rather than a mean per sample.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Filters
{
	public class TimedFIR : Filter
	{
		private double duration;
		
		private Queue<KeyValuePair<double,double>> points;
		
		public TimedFIR(double duration)
		{
			this.duration = duration;
			points = new Queue<KeyValuePair<double, double>>();
		}
		
		public void push(double datum)
		{
			double time = Time.time;
			points.Enqueue(new KeyValuePair<double, double>(time,datum));
			
			// Drops samples older than duration from the front; Time.time does not decrease, so
			// the queue stays in time order.
			while (points.Count>0 && time-points.Peek().Key>duration)
            {
                points.Dequeue();
            }
		}
		
		public double get()
		{
			double time = Time.time;
			while (points.Count>0 && time-points.Peek().Key>duration)
            {
                points.Dequeue();
            }
			
			double sum = 0.0;
			foreach (var datum in points)
            {
                sum += datum.Value;
            }
			// Example: duration 2 with samples 1 and 3 in the window gives 2. An empty window
			// gives 0.
			return sum/duration;
		}
		
		public void reset(double init)
		{
			points.Clear();
		}
	}
}
