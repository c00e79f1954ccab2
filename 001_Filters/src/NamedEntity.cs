/*
 * A contract for an entity with a read-only name, marked for XML attribute and Unity field
 * serialization.
 */
using UnityEngine;
using System.Xml.Serialization;

using Serialization;

public interface NamedEntity
{
	[XmlAttribute][SerializeField]
	string name { get; }
}
