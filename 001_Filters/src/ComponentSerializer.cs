/*
 * A contract for a source that reports whether it has data, names that data and hands it over
 * untyped.
 */
using System;
public interface ComponentSerializer
{
	Boolean HasData();
	String GetDataName();
	Object GetData();
}
