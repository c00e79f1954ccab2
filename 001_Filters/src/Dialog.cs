/*
 * Base for GUI dialogs: a visibility flag and an overridable Draw that does nothing.
 */
using UnityEngine;

public class Dialog : ScriptableObject
{
    public bool visible = false;

    public virtual void Draw(GUISkin skin, Texture FolderUp, Texture Folder, Texture File, Texture Device, Texture Hollow, bool background)
    {
    }
}
