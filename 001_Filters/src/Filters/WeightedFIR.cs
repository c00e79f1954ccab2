using System.Collections.Generic;
using UnityEngine;

namespace Filters
{
	/// <summary>
	/// Time-weighted average over the last duration seconds, treating the signal as piecewise
	/// linear between samples.
	/// </summary>
	public class WeightedFIR : Filter
	{
		private double init;
		private double duration;
		
		private Queue<KeyValuePair<double,double>> points;
		
		public WeightedFIR(double duration) : this (0.0,duration)
		{
		}
		
		public WeightedFIR(double init, double duration)
		{
			this.init = init;
			this.duration = duration;
			points = new Queue<KeyValuePair<double, double>>();
		}
		
		public void push(double datum)
		{
			points.Enqueue(new KeyValuePair<double, double>(Time.time, datum));
			
			double time = Time.time;
			
			// Remove old points
			while (points.Count>0 && time-points.Peek().Key>duration)
            {
                // The newest dropped sample becomes the value assumed at the window's start.
                init = points.Dequeue().Value;
            }
		}
		
		public double get()
		{
			double time = Time.time;
			
			// Remove old points
			while (points.Count>0 && time-points.Peek().Key>duration)
			{
				init = points.Dequeue().Value;
			}
			
			// For no points, return the initial point
			if (points.Count==0)
				return init;

			// Compute area under curve
			double sum = 0.0;
			// The window starts at time minus duration with value init. Example: duration 1, init
			// 0, one sample 2 at 0.5 s ago gives area 0.5 plus 1.0, average 1.5.
			KeyValuePair<double,double> previous = new KeyValuePair<double, double>(time-duration, init);
			foreach (var current in points)
			{
				// Compute area of the trapezoid between points
				double points_average = (previous.Value + current.Value) / 2.0;
				double points_duration = current.Key - previous.Key;
				double trapezoid_area = points_average * points_duration;
				sum = sum + trapezoid_area;
				previous = current;
			}
			
			// Account for record's hold on till present
			double last_duration = time - previous.Key;
			// The last sample is held flat up to now.
			double last_area = previous.Value * last_duration;
			sum = sum + last_area;
			
			// Compute weighed average
			return sum/duration;
		}
		
		public void reset(double init)
		{
			this.init = init;
			points.Clear();
		}
	}
}
