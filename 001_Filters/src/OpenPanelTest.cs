/*
 * Test harness: pressing O opens a panel limited to four audio extensions and .xml, which starts
 * at the desktop because DefaultPath is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class OpenPanelTest : MonoBehaviour
{
	void Update ()
    {
	    if (Input.GetKeyDown(KeyCode.O))
        {
            var allowedTypes = new List<string> { ".aif", ".wav",  ".aac", ".mp3" , ".xml"};
            OpenPanel.Show(allowedTypes, "Open file", "Open a LevelBuilder XML", gameObject, string.Empty);
        }
	}
	
}
