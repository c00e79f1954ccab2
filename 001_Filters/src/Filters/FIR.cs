/*
 * Moving average of the last length pushed values, held in a queue that is trimmed from its oldest
 * end.
 */
using System.Collections.Generic;

namespace Filters
{
	public class FIR : Filter
	{
		private int length;
		private Queue<double> points;
		
		public FIR(int length)
		{
			this.length = length;
			points = new Queue<double>();
		}
		
		public void push(double datum)
		{
			points.Enqueue(datum);
			while(points.Count > length)
            {
                points.Dequeue();
            }
		}
		
		public double get()
		{
			while(points.Count > length)
            {
                points.Dequeue();
            }
			
			double sum = 0.0;
			foreach(double datum in points)
            {
                sum += datum;
            }
			// Example: length 3 after pushing 1, 2, 3, 4 averages 2, 3 and 4 to give 3. With
			// nothing pushed, the result is 0/0, which is NaN.
			return sum/points.Count;
		}
		
		public void reset(double init)
		{
			points.Clear ();
		}
	}
}
