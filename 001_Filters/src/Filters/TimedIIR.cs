/*
 * Exponential smoothing weighted by game time: the old value's share halves every halflife seconds
 * between pushes.
 */
using System;
using UnityEngine;

namespace Filters
{
	public class TimedIIR : Filter
	{
		private double accum;
		private double halflife;
		private double lastTime;
		
		public TimedIIR(double halflife) : this (0.0,halflife)
		{
		}
		
		public TimedIIR(double init, double halflife)
		{
			accum = init;
			this.halflife = halflife;
			this.lastTime = Double.NegativeInfinity;
		}
		
		public void push(double datum)
		{
			double time = Time.time;
			// On the first push lastTime is negative infinity, so factor is 0 and accum becomes
			// the datum. A gap of one halflife gives factor 0.5.
			double factor = Math.Pow(0.5,(time-lastTime)/halflife);
			lastTime = time;
			accum = accum*factor + datum*(1-factor);
		}
		
		public double get()
		{
			return accum;
		}
		
		public void reset(double init)
		{
			accum = init;
		}
	}
}
