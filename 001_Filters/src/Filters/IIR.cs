/*
 * Exponential smoothing: each push keeps factor of the old value and takes the rest from the new
 * datum.
 */
using UnityEngine;

namespace Filters
{
	public class IIR : Filter
	{
		private double accum;
		private double factor;
		
		public IIR(double memoryfactor) : this (0.0,memoryfactor)
		{
		}
		
		public IIR(double init, double memoryfactor)
		{
			accum = init;
			factor = memoryfactor;
		}
		
		public void push(double datum)
		{	
			// Example: accum 0 and factor 0.9, then push 10, gives 1.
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
