// Stand-in for the engine's SerializeField attribute, which NamedEntity.cs carries into ModelImporter.
namespace UnityEngine
{
	internal class SerializeField : System.Attribute
	{
	}
}
