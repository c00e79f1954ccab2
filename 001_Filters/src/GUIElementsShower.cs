/*
 * Keeps a list of GUI_Element objects and, on each OnGUI pass, scales the GUI matrix from the
 * reference width and height to the current screen, then calls Draw on each visible element in the
 * order they were added.
 */
using UnityEngine;

public class GUIElementsShower : MonoBehaviour
{
    public System.Collections.ArrayList Elements = new System.Collections.ArrayList();
    public float width = 1f;
    public float height = 1f;


    public void Add(GUI_Element element)
    {
        this.Elements.Add(element);
    }


    private void OnGUI()
    {
        //Scalling
        if (Screen.width != this.width || Screen.height != this.height)
        {
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/this.width, Screen.height/this.height, 1f));
        }

        //Showing 
        foreach (GUI_Element var in Elements)
        {
            if (var.visible)
            {
                var.Draw();
            }
        }
    }
}
