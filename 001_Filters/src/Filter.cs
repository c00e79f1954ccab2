/*
 * Interface: Filter
 * Purpose: A digital filter that could be applied to a series of values.
 */
public interface Filter
{

	/*
		Function: Push	
		
		Params:
		    double datum: value to push through filter
		
		Description:
			Applies Filter to datum
	*/
	void push(double datum);

	/*
		Function: Get
		
		Description:
		    Returns the current value residing in the filter
	 */
	double get();

	/*
		Function: Reset
		
		Description:
			Resets the value residing in the filter
	*/
	void reset(double init);
}
