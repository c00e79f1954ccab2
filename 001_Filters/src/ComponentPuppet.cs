/*
 * A contract for a receiver that names the data it wants and accepts it as an untyped object.
 */
using System;
public interface ComponentPuppet
{
	String GetDataName();
	void PutData(Object data);
}
