/*
 * Pins each smoothing filter to worked numbers: a sample-count average, a memory-factor blend, and
 * three whose results depend on Time.time, which those tests set before each push or read so that
 * elapsed times are exact.
 */
using Filters;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class FilterTests
{
	[Fact]
	public void FirAveragesTheLastLengthSamplesAndResetEmptiesIt()
	{
		var f = new FIR(3);
		// Length 3 keeps only 3, 4 and 8, so the mean is 5.
		foreach (var v in new double[] { 1, 2, 3, 4, 8 }) f.push(v);
		Assert.Equal((3 + 4 + 8) / 3.0, f.get(), 9);
		f.reset(5);
		Assert.True(double.IsNaN(f.get()));
		f.push(6);
		Assert.Equal(6, f.get(), 9);
	}

	[Fact]
	public void IirSmoothsByItsMemoryFactorAndResetSetsTheValue()
	{
		var f = new IIR(0.9);
		f.push(10);
		// The blend starts from 0: 0 × 0.9 + 10 × 0.1 = 1.
		Assert.Equal(1.0, f.get(), 9);
		f.push(10);
		Assert.Equal(1.0 * 0.9 + 10 * 0.1, f.get(), 9);
		f.reset(4);
		Assert.Equal(4, f.get(), 9);
		f.push(0);
		Assert.Equal(3.6, f.get(), 9);
	}

	[Fact]
	public void TimedFirSumsTheWindowOverItsDuration()
	{
		var f = new TimedFIR(1.0);
		Time.time = 10f; f.push(2);
		Time.time = 10.5f; f.push(4);
		Assert.Equal(6 / 1.0, f.get(), 6);
		Time.time = 11.25f;
		// The sample pushed at 10 is now more than 1 s old and drops out.
		Assert.Equal(4, f.get(), 6);
		f.reset(0);
		Assert.Equal(0, f.get(), 6);
	}

	[Fact]
	public void TimedIirHalvesTheOldValueEachHalflife()
	{
		var f = new TimedIIR(2.0);
		Time.time = 5f; f.push(8);
		Assert.Equal(8, f.get(), 6);
		Time.time = 7f; f.push(0);
		// Two seconds is one half-life: 8 × 0.5 + 0 × 0.5 = 4.
		Assert.Equal(4, f.get(), 6);
		Time.time = 7f; f.push(100);
		Assert.Equal(4, f.get(), 6);
		f.reset(1);
		Assert.Equal(1, f.get(), 6);
	}

	[Fact]
	public void WeightedFirAveragesTheTrapezoidsOverTheWindow()
	{
		var f = new WeightedFIR(0.0, 1.0);
		Time.time = 20f;
		Assert.Equal(0, f.get(), 6);
		Time.time = 20.5f; f.push(2);
		Time.time = 21f;
		// The value ramps from 0 to 2 over the first half second (area 0.5), then holds 2 for the
		// second half (area 1).
		Assert.Equal((0 + 2) / 2.0 * 0.5 + 2 * 0.5, f.get(), 6);
		Time.time = 22f; f.push(4);
		// the 2 dropped out of the window and became its start value
		Time.time = 22.5f;
		Assert.Equal((2 + 4) / 2.0 * 0.5 + 4 * 0.5, f.get(), 6);
		f.reset(3);
		Assert.Equal(3, f.get(), 6);
	}
}
