/*
 * Draws the level builder's library panel: a combo box for choosing a pack, a scrollable list of
 * the pack's object types that expand to show their categories, and, once a category is selected,
 * a separate area of object thumbnails. The chosen pack name is saved in PlayerPrefs and restored
 * in Awake. OnLibraryReload, subscribed to LevelBuilder.Library.LibraryReload, finds the selected
 * pack, type and category again by name after the library reloads. Holding a thumbnail selects an
 * object, and on the first repaint where no thumbnail is held, the object is passed to the
 * ViewPortFunction controller's PlaceNewObject. Update stores whether the mouse is over the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LevelBuilder;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class Library : MonoBehaviour
{
    public GUISkin skin;
    public GUIStyle LibraryPanelStyle;
    public GUIStyle PackButtonStyle;
    public GUIStyle PackBoxStyle;
    public GUIStyle PackListStyle;
    public GUIStyle TypeBtnStyle;
    public GUIStyle categoryBtnStyle;
    public GUIStyle ObjectListingStyle;

    public GUIStyle vertScrollStyle;
    public GUIStyle horScrollStyle;
    public GUIStyle vertThumbStyle;

    public GUIStyle LibraryItemStyle;

    public Texture2D ObjectTypeButtonImage;

    public Rect rect = new Rect(10, 25, 190, 470);
    public Rect PackButtonRect = new Rect(2.7f, 17.6f, 114.97f, 63.5f);
    public Rect TypeGroupRect = new Rect(3.2f, 84.5f, 114.6f, 522.26f);
    /// <summary>
    /// The objects area is opened after the panel's area ends, so this rect is in screen
    /// coordinates like rect, and MouseOver tests both.
    /// </summary>
    public Rect ObjectGroupRect = new Rect(121.4f, 17.6f, 45.1f, 520.8f);

    /// <summary>
    /// scrollPosition belongs to the thumbnail area and typeScrollPos to the type list. Both are
    /// kept between passes so the lists do not jump back to the top.
    /// </summary>
    private Vector2 scrollPosition = Vector2.zero;
    private Vector2 typeScrollPos = Vector2.zero;
    public DALRITOPack _SelectedPack;
    public DALRITOObjectCategory _SelectedCategory;

    /// <summary>
    /// Keyed by type name, so expansion state survives OnLibraryReload when the pack is kept and
    /// its types keep their names. Each time a pack is chosen, all of its types start expanded.
    /// </summary>
    public HashSet<String> _listIsDALRITOObjectTypesExpanded = new HashSet<string>();
    public float factorScroll1 = 0.5f;
    public float factorScroll2 = 50f;
    
    /// <summary>
    /// Set while a thumbnail's repeat button is held, and cleared once the object has been placed.
    /// </summary>
    private DALRITOObject _SelectedObject;
    public ViewPortFunction _ViewPortController;
    public Menu _MainMenu;
    public bool IsMouseOverLibrary = false;
    public GUIStyle CategoryIconStyle;
    public Texture CategoryExpandedIcon;
    public Texture CategoryCollapsedIcon;

    public GUIStyle TypeIconStyle;
    public Texture TypeExpandedIcon;
    public Texture TypeCollapsedIcon;
    

    void Awake()
    {
        // Sets the PackSelected to the Preference or to the first pack.
        _SelectedPack = LevelBuilder.Library.Instance.DALRITOPacks.Lookup(PlayerPrefs.GetString("LevelBuilder_SelectedPack")) ??
                        LevelBuilder.Library.Instance.DALRITOPacks.FirstOrDefault();

        if (_SelectedPack != null)
        {
            foreach (DALRITOObjectType dalrito in _SelectedPack.DALRITOObjectTypes)
            {
                _listIsDALRITOObjectTypesExpanded.Add(dalrito.name);
            }
        }

        //Attach Reload Category Function
        LevelBuilder.Library.LibraryReload += new Action(OnLibraryReload);
    }

    void OnDestroy(){
        // Removing a new delegate instance works because delegates to the same method on the same
        // target compare equal. Unsubscribing stops the static event from calling into a destroyed
        // component.
        LevelBuilder.Library.LibraryReload -= new Action(OnLibraryReload);
    }
    
    //Reload Category on Reload
    void OnLibraryReload()
    {
        //Find last selected category
        DALRITOObjectType tempDALRITOType = null;
        if(_SelectedCategory != null)
        {
            // The owning type is found before the reloaded objects are looked at, so that its name
            // can be used to find the category again afterwards.
            tempDALRITOType = _SelectedPack.DALRITOObjectTypes.First(t => t.DALRITOObjectCategories.Contains(_SelectedCategory));            
        }

        // The assignment inside the condition looks up the pack by name in the reloaded list. The
        // fallback branch runs only when no pack was selected or that lookup returns null.
        if ((_SelectedPack == null) || ((_SelectedPack = LevelBuilder.Library.Instance.DALRITOPacks.Lookup(_SelectedPack.name)) == null))        
        {
            // If _SelectedPack is no longer valid anymore, pick the next.                
            _SelectedPack = LevelBuilder.Library.Instance.DALRITOPacks.FirstOrDefault();

            if (_SelectedPack != null)
            {
                // Expansion state is reset only when the pack changes; when the pack survives, the
                // names in the set are kept.
                _listIsDALRITOObjectTypesExpanded.Clear();
                foreach (DALRITOObjectType dalrito in _SelectedPack.DALRITOObjectTypes)
                {
                    _listIsDALRITOObjectTypesExpanded.Add(dalrito.name);
                }
            }
            _SelectedCategory = null;
        }
        else
        {

            if (tempDALRITOType != null)
            {
                //try to find _SelectedCategory
                tempDALRITOType = _SelectedPack.DALRITOObjectTypes.Lookup(tempDALRITOType.name);

                if (tempDALRITOType != null)
                {
                    _SelectedCategory = tempDALRITOType.DALRITOObjectCategories.Lookup(_SelectedCategory.name);
                }
                else
                {
                    _SelectedCategory = null;
                }
            }
            else
            {
                _SelectedCategory = null;
            }

        }
    }

    void Update()
    {
        IsMouseOverLibrary = MouseOver();
    }

    void OnGUI()
    {
        GUI.skin = skin;
        GUI.skin.verticalScrollbarThumb = vertThumbStyle;

        GUILayout.BeginArea(rect, LibraryPanelStyle);

        // Assemble available pack names without currently selected pack.
        var packNames = from p in LevelBuilder.Library.Instance.DALRITOPacks where p != _SelectedPack select p;

        string currentPackName = _SelectedPack != null ? _SelectedPack.name : string.Empty;        

        // The combo box is given -1 and returns an index into the shown items. A negative result
        // means nothing was picked on this pass.
        int tempCounter = GUI2.HorizontalComboBox(
            GUILayoutUtility.GetRect(new GUIContent(currentPackName), PackButtonStyle),
            -1,
            currentPackName,
            packNames.Select(p => new GUIContent(p.name)).ToArray(),
            PackButtonStyle,
            PackBoxStyle,
            PackListStyle);

        if (tempCounter >= 0)
        {
            // The index refers to the filtered list, which leaves out the current pack. With packs
            // A, B and C and B selected, the list shows A and C, and index 1 picks C.
            _SelectedPack = packNames.ElementAt(tempCounter);
            // Saved so that Awake restores this pack next time.
            PlayerPrefs.SetString("LevelBuilder_SelectedPack", _SelectedPack.name);
            _listIsDALRITOObjectTypesExpanded.Clear();
            foreach (DALRITOObjectType dalrito in _SelectedPack.DALRITOObjectTypes)
            {
                _listIsDALRITOObjectTypesExpanded.Add(dalrito.name);
            }
            _SelectedCategory = null;
        }

        if (_SelectedPack != null)
        {
            //Populate PackView
            typeScrollPos = GUILayout.BeginScrollView(typeScrollPos, false, false, horScrollStyle, vertScrollStyle);

            foreach (var t in _SelectedPack.DALRITOObjectTypes)
            {
                //Make a new button with image ObjectTypeImage from ObjectType.name.
                GUIContent guiObjButtonContent = new GUIContent();
                guiObjButtonContent.image = ObjectTypeButtonImage;
                guiObjButtonContent.text = t.name;
                guiObjButtonContent.tooltip = t.name;

                // Clicking a type adds its name to the set or removes it, which expands or
                // collapses that type.
                if (GUILayout2.Button(guiObjButtonContent, TypeBtnStyle))
                {
                    if (_listIsDALRITOObjectTypesExpanded.Contains(t.name))
                    {
                        _listIsDALRITOObjectTypesExpanded.Remove(t.name);    
                    }
                    else
                    {
                        _listIsDALRITOObjectTypesExpanded.Add(t.name);
                    }
                }

                if (_listIsDALRITOObjectTypesExpanded.Contains(t.name))
                {
                    // The icon is drawn over the button's rect taken from GetLastRect, so it has
                    // to come immediately after the button.
                    GUI.Label(GUILayoutUtility.GetLastRect(), TypeExpandedIcon, TypeIconStyle);
                }
                else
                {
                    GUI.Label(GUILayoutUtility.GetLastRect(), TypeCollapsedIcon, TypeIconStyle);
                }

                if (_listIsDALRITOObjectTypesExpanded.Contains(t.name))
                {
                    foreach (DALRITOObjectCategory cat in t.DALRITOObjectCategories)
                    {
                        //Make a new button with image category.Image from category.name.
                        GUIContent guiCatButtonContent = new GUIContent();
                        guiCatButtonContent.image = ObjectTypeButtonImage;
                        guiCatButtonContent.text = cat.name;
                        guiCatButtonContent.tooltip = cat.name;

                        // Clicking the already selected category deselects it, which also closes
                        // the objects area.
                        if (GUILayout2.Button(guiCatButtonContent, categoryBtnStyle))
                        {
                            if (_SelectedCategory == cat)
                            {
                                _SelectedCategory = null;
                            }
                            else
                            {
                                _SelectedCategory = cat;
                            }
                        }

                        if (_SelectedCategory == cat)
                        {
                            GUI.Label(GUILayoutUtility.GetLastRect(), CategoryExpandedIcon, CategoryIconStyle);
                        }
                        else
                        {
                            GUI.Label(GUILayoutUtility.GetLastRect(), CategoryCollapsedIcon, CategoryIconStyle);
                        }
                    }
                }
            }
            GUILayout.EndScrollView();
        }

        //Categories and Objects will remain if selected but not immediately in the window.

        GUILayout.EndArea();

        if (_SelectedCategory != null)
        {
            //Populate Objects view
            GUILayout.BeginArea(ObjectGroupRect);
            scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, false, horScrollStyle, vertScrollStyle, ObjectListingStyle);
            // Reset on every pass, and set only if some thumbnail's RepeatButton reports being
            // held during this event.
            bool objectButtonDragged = false;

            //Let object group come from the selected Object in the category panel. Create a gallery type of listing.
            foreach (var o in _SelectedCategory.DALRITOObjects)
            {
                //Make a new button with image DALRITOObject.Thumbnail.image and text=.
                GUIContent guiDALRITOObjButtonContent = new GUIContent();
                guiDALRITOObjButtonContent.image = o.Thumbnail.GetImage();
                guiDALRITOObjButtonContent.text = string.Empty;
                guiDALRITOObjButtonContent.tooltip = o.name;
                
                // RepeatButton returns true on each event for as long as it is pressed, so
                // _SelectedObject stays set while the button is held.
                if (GUILayout.RepeatButton(guiDALRITOObjButtonContent, LibraryItemStyle))
                {
                    _SelectedObject = o;
                    objectButtonDragged = true;
                }
            }

            //Used to process a drag and drop.
            if (Event.current.type == EventType.Repaint && !objectButtonDragged && _SelectedObject != null)
            {
                _ViewPortController.PlaceNewObject(_SelectedObject);
                _SelectedObject = null; // Sets the Current Viewport Object to null. Basically Dual State.
                _SelectedCategory = null; //A work around from Dual State.
                GUIUtility.hotControl = 0;
            }
            GUILayout.EndScrollView();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
    }

    public bool MouseOver()
    {
        Vector2 pos = GUIUtility2.ScreenToGUIPoint(Input.mousePosition);

        if (rect.Contains(pos))
        {
            return true;
        }

        // The objects area counts only while it is open, that is, while a category is selected.
        if (_SelectedCategory != null)
        {
            if (ObjectGroupRect.Contains(pos))
            {
                return true;
            }
        }

        // A nonzero hotControl means some GUI control holds the mouse, such as a held thumbnail or
        // a scrollbar. That counts as being over the library even outside its rects.
        if (GUIUtility.hotControl != 0)
        {
            return true;
        }
        
        return false;
    }

    bool ContainsSelectedCategory(DALRITOObjectType t)
    {
        // Reports whether the given type's categories include the currently selected category.
        return t.DALRITOObjectCategories.Contains(_SelectedCategory);
    }

}
