using System.IO;

/// <summary>The sample library and level in tests/data, which the build copies beside the tests.</summary>
static class TestData
{
	/// <summary>Copies the data file into folder, made if missing, and gives the copy's path.</summary>
	public static string CopyTo(string name, string folder)
	{
		Directory.CreateDirectory(folder);
		string copy = Path.Combine(folder, name);
		File.Copy(Path.Combine(Path.GetDirectoryName(typeof(TestData).Assembly.Location), "data", name), copy, true);
		return copy;
	}
}
