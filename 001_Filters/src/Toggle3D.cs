/*
 * Draws a button labeled 3DView at the pixel rectangle given by the four public fields; clicking
 * it does nothing.
 */
using UnityEngine;
using LevelBuilder;

public class Toggle3D : MonoBehaviour
{

    public float da1 = 732.8f;
    public float db1 = 53.5f;

    public float da2 = 57.6f;
    public float db2 = 28.5f;

  void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(da1, db1, da2, db2), new GUIContent("3DView", "3DView"), new GUIStyle("button")))
        {

        }
    }

}
