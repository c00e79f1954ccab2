/*
 * Draws a window of edit operations for the item selected in the viewport: rotate left and right,
 * two flips, duplicate, delete and a snap-to-grid toggle. OnGUI opens window 777 on each GUI pass,
 * and WindowLoop fills it. If an ObjectHandler is assigned, the window instead lets that handler's
 * selected object draw itself and skips the built-in layout. The selection is read from the shared
 * RVWLBGlobalVars._SelectedViewPortItem, and actions go either to that item's
 * DALRITOLibraryObjectEditor component or to the ViewPortFunction controller. Update stores each
 * frame whether the mouse is inside the window rect, so other components can read it.
 */
using System;
using System.Linq;
using UnityEngine;
using LevelBuilder;

public class Inspector : MonoBehaviour
{
    public GUISkin skin;
    public GUIStyle InspectorPanelStyle;
    public GUIStyle GroupBtnStyle;
    public GUIStyle LabelStyle;
    public GUIStyle OperationsBtnStyle;


    //Add all textures.
    public Texture2D imgRotateLeft;
    public Texture2D imgRotateLeft_Hover;
    public Texture2D imgRotateRight;
    public Texture2D imgRotateRight_Hover;
    public Texture2D imgFlipHoriz;
    public Texture2D imgFlipHoriz_Hover;
    public Texture2D imgFlipHoriz_Disabled;
    public Texture2D imgFlipVerti;
    public Texture2D imgFlipVerti_Hover;
    public Texture2D imgFlipVerti_Disabled;
    public Texture2D imgDuplicate;
    public Texture2D imgDuplicate_Hover;
    public Texture2D imgDuplicate_Disabled;
    public Texture2D imgDelete;
    public Texture2D imgDelete_Hover;
    public Texture2D imgDelete_Disabled;
    public ViewPortFunction _ViewPortController;
    /// <summary>
    /// Computed from Screen.width when the component is created, and nothing here recomputes it. On
    /// a 1280-wide screen, x is 1070, so the 200-wide window ends 10 pixels from the right edge.
    /// </summary>
    public Rect InspectorWindowRect = new Rect(Screen.width - 210, 40, 200, 700);
    /// <summary>
    /// Used by GUILayout.BeginArea inside the window callback, so its coordinates are measured from
    /// the window's own origin, not from the screen.
    /// </summary>
    public Rect TypeGroupRect = new Rect(Screen.width - 210, 40, 200, 700);
    /// <summary>
    /// Written by Update on every frame through MouseOver, and public so other components can check
    /// it before handling clicks.
    /// </summary>
    public bool IsMouseOverInspector = false;
    public GUIStyle CheckBoxStyle;


    /// <summary>
    /// Holds whether the properties group is expanded. It starts expanded and can only be toggled
    /// while an item is selected.
    /// </summary>
    private bool _blnGroupButtonClicked = true;

    /// <summary>
    /// Starts false and is recomputed by ValidateAndSetBoolean before the operation rows are drawn.
    /// It chooses the flip textures and also decides whether a flip click does anything.
    /// </summary>
    private bool EnableFlip;
    /// <summary>
    /// EnableDelete and EnableDuplicate only choose textures in WindowLoop, and nothing in this
    /// class sets them to false.
    /// </summary>
    private bool EnableDelete = true;
    private bool EnableDuplicate = true;

    public GUIStyle TypeExpandStyle;
    public GUIStyle TypeCollapseStyle;

    /// <summary>
    /// When true, WindowLoop ends with GUI.DragWindow, so the window can be dragged by any part not
    /// taken by a control.
    /// </summary>
    public bool Draggable = false;

    /// <summary>Set in the GUI builder: the window then edits the element selected there.</summary>
    public ObjectHandler oHandler;

    private void OnGUI()
    {
        //Generally GUI.depth value for custom GUIs are kept greater than 0 so that the Cursor is visible when over our GUIs.
        GUI.depth = 0;
        GUI.skin = skin;
        // GUI.Window returns the rect, which may have been moved by a drag. Assigning it back
        // keeps the window's position from one pass to the next.
        InspectorWindowRect = GUI.Window(777, InspectorWindowRect, WindowLoop, "Inspector", InspectorPanelStyle);
    }

    private void Update()
    {
        IsMouseOverInspector = MouseOver();
    }

    /// <summary>
    /// The window callback, which Unity's GUI calls once for each event with the window id.
    /// </summary>
    private void WindowLoop(int id)
    {
        // An assigned oHandler takes over entirely: its selected object draws its own inspector,
        // and with no selection the window stays empty.
        if (oHandler != null)
        {
            if (oHandler.selectedObject != null)
                oHandler.selectedObject.InspectorDraw();
            return;
        }
        //Create Properties Label
        GUIContent _lblPropertiesContent = new GUIContent();
        _lblPropertiesContent.text = "PROPERTIES";
        _lblPropertiesContent.tooltip = "Properties";

        //Selected game object
        GUIContent _lblSelectedContent = new GUIContent();
        if (RVWLBGlobalVars._SelectedViewPortItem != null)
        {
            _lblSelectedContent.text = RVWLBGlobalVars._SelectedViewPortItem.name;
        }

        GUILayout.BeginArea(TypeGroupRect);
        GUILayout.BeginVertical();


        GUILayout.Label(_lblSelectedContent, LabelStyle);


        // The button is drawn even with nothing selected, but in that case a click changes
        // nothing.
        if (GUILayout.Button(_lblPropertiesContent, GroupBtnStyle))
        {
            //Clicking on the button will cause opposite visibility.
            if (RVWLBGlobalVars._SelectedViewPortItem != null)
            {
                _blnGroupButtonClicked = !_blnGroupButtonClicked;
            }
        }


        //Check if we have selected an object.
        //Set PropertyMenu Image base don _blnGroupButtonClicked
        //Draw the image stacked on the button.
        if (RVWLBGlobalVars._SelectedViewPortItem != null)
        {
            // The empty label drawn with the expand or collapse style shows the group's state as
            // an icon just below the button.
            if (_blnGroupButtonClicked)
            {
                try
                {
                    GUILayout.Label(string.Empty, TypeExpandStyle);
                }
                catch
                {
                    GUILayout.EndArea();
                }
            }
            else
            {
                GUILayout.Label(string.Empty, TypeCollapseStyle);
            }
        }

        // Create Layout
        if (_blnGroupButtonClicked)
        {
            if (RVWLBGlobalVars._SelectedViewPortItem != null)
            {
                // Must run before the flip row is drawn so that EnableFlip matches the current
                // selection's bounds on this pass.
                ValidateAndSetBoolean(); // Validate the Selection of Modification Functions.

                //Row 1 - Rotate Left , Rotate Right
                GUILayout.BeginHorizontal();
                //Rotate Left Btn
                GUIContent _btnRotateLeftContent = new GUIContent();
                _btnRotateLeftContent.text = string.Empty;
                _btnRotateLeftContent.tooltip = "Rotate Left";

                //Setting Images
                OperationsBtnStyle.normal.background = imgRotateLeft;
                OperationsBtnStyle.hover.background = imgRotateLeft_Hover;

                //Rotate Left the selected viewport object

                if (GUILayout.Button(_btnRotateLeftContent, OperationsBtnStyle))
                {
                    // Rotate left and rotate right differ only in the sign of the 90 degree angle
                    // passed about Vector3.up.
                    RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.up, -90f);
                }

                //Rotate Right Btn
                GUIContent _btnRotateRightContent = new GUIContent();
                _btnRotateRightContent.text = string.Empty;
                _btnRotateRightContent.tooltip = "Rotate Right";

                OperationsBtnStyle.normal.background = imgRotateRight;
                OperationsBtnStyle.hover.background = imgRotateRight_Hover;

                if (GUILayout.Button(_btnRotateRightContent, OperationsBtnStyle))
                {
                    RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.up, 90.0f);
                }
                GUILayout.EndHorizontal();

                //Row 2 - FlipHorizondected , Flip Vertiected
                GUILayout.BeginHorizontal();
                //Flip Horiztoncal
                _btnRotateLeftContent.text = string.Empty;
                _btnRotateLeftContent.tooltip = "Flip Horizontal";

                OperationsBtnStyle.normal.background = imgFlipHoriz;
                // In the disabled case the normal background set just above is replaced as well,
                // so both states show the disabled image.
                if (EnableFlip)
                {
                    OperationsBtnStyle.hover.background = imgFlipHoriz_Hover;
                }
                else
                {
                    OperationsBtnStyle.normal.background = imgFlipHoriz_Disabled;
                    OperationsBtnStyle.hover.background = imgFlipHoriz_Disabled;
                }

                if (GUILayout.Button(_btnRotateLeftContent, OperationsBtnStyle))
                {
                    // A disabled flip button still reports clicks, and this check is what makes
                    // them do nothing.
                    if (EnableFlip == true)
                    {
                        // If Flip is Enabled. Flip the selected viewport item.
                        RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.forward, 90.0f);
                    }
                }



                //Flip Vertically
                _btnRotateRightContent.text = string.Empty;
                _btnRotateRightContent.tooltip = "Flip Vertical";

                OperationsBtnStyle.normal.background = imgFlipVerti;
                if (EnableFlip)
                {
                    OperationsBtnStyle.hover.background = imgFlipVerti_Hover;
                }
                else
                {
                    OperationsBtnStyle.normal.background = imgFlipVerti_Disabled;
                    OperationsBtnStyle.hover.background = imgFlipVerti_Disabled;
                }

                if (GUILayout.Button(_btnRotateRightContent, OperationsBtnStyle))
                {
                    if (EnableFlip == true)
                    {
                        // Flip the selected viewport item.
                        RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().RotateSelected(Vector3.right, 90.0f);
                    }
                }

                GUILayout.EndHorizontal();

                //Row 3 - Duplicate, Delete
                GUILayout.BeginHorizontal();
                _btnRotateLeftContent.text = string.Empty;
                _btnRotateLeftContent.tooltip = "Duplicate";

                if (EnableDuplicate)
                {
                    OperationsBtnStyle.normal.background = imgDuplicate;
                    OperationsBtnStyle.hover.background = imgDuplicate_Hover;
                }
                else
                {
                    OperationsBtnStyle.normal.background = imgDuplicate_Disabled;
                    OperationsBtnStyle.hover.background = imgDuplicate_Disabled;
                }

                //Duplicate
                if (GUILayout.Button(_btnRotateLeftContent, OperationsBtnStyle))
                {
                    Debug.Log("Duplicate");
                    if (RVWLBGlobalVars._SelectedViewPortItem != null)
                    {
                        // Duplicate and delete go through the viewport controller, not through the
                        // item's editor component.
                        _ViewPortController.Duplicate(RVWLBGlobalVars._SelectedViewPortItem);
                    }
                }

                //Delete
                _btnRotateRightContent.text = string.Empty;
                _btnRotateRightContent.tooltip = "Delete";

                if (EnableDelete)
                {
                    OperationsBtnStyle.normal.background = imgDelete;
                    OperationsBtnStyle.hover.background = imgDelete_Hover;
                }
                else
                {
                    OperationsBtnStyle.normal.background = imgDelete_Disabled;
                    OperationsBtnStyle.hover.background = imgDelete_Disabled;
                }

                if (GUILayout.Button(_btnRotateRightContent, OperationsBtnStyle))
                {
                    _ViewPortController.DeleteObject(RVWLBGlobalVars._SelectedViewPortItem);
                }

                GUILayout.EndHorizontal();

                //Snap to Grid
                if (RVWLBGlobalVars._SelectedViewPortItem != null)
                {
                    GUILayout.BeginHorizontal();
                    // Reads the component's SnapToGrid, shows it as a toggle and writes the
                    // toggle's value back on every pass, even when it has not changed.
                    Boolean blnSnapToGrid = RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().SnapToGrid;
                    blnSnapToGrid = GUILayout.Toggle(blnSnapToGrid, "SNAP TO GRID", CheckBoxStyle);
                    RVWLBGlobalVars._SelectedViewPortItem.GetComponent<DALRITOLibraryObjectEditor>().SnapToGrid = blnSnapToGrid;
                    GUILayout.EndHorizontal();
                }
            }
        }

        GUILayout.EndVertical();

        GUILayout.EndArea();

        if (Draggable)
        {
            GUI.DragWindow();
        }
    }

    //To validate and turn on the EnableFlip Boolean. Flipping is disabled for flat objects,
    // i.e, objects whose height is below one hundredth of the smaller of their width and depth.
    private void ValidateAndSetBoolean()
    {
        Bounds objInitialBounds = UnityExtensions.CalculateBounds(RVWLBGlobalVars._SelectedViewPortItem);

        Vector3 tempSelectedObjectSize = objInitialBounds.size;

        // Example: a size of (2, 0.01, 3) gives a minimum of x and z of 2, and 2 divided by 100 is
        // 0.02. Since 0.01 is less than 0.02, flipping is disabled, while a height of exactly 0.02
        // would enable it.
        EnableFlip = tempSelectedObjectSize.y >= ((Mathf.Min(tempSelectedObjectSize.x, tempSelectedObjectSize.z)) / 100.0f);
    }

    //To check if the Mouse Position of the user is over any GUI of the Inspector
    public bool MouseOver()
    {
        // Input.mousePosition measures y from the bottom of the screen while the window rect is in
        // GUI coordinates, so the point goes through GUIUtility2.ScreenToGUIPoint before the
        // Contains test.
        return InspectorWindowRect.Contains(GUIUtility2.ScreenToGUIPoint(Input.mousePosition));
    }
}
