/*
 * Holds the level data record for one placed library object.
 */
using UnityEngine;
using LevelBuilder;


public class DALRITOLibraryObjectProperties : MonoBehaviour
{
	public DALRITOObject info;
}
