using UnityEngine;



public class DALRITOTerrainEditor : MonoBehaviour
{
	public Library _LibraryUI ;

	
	/// <summary>
	/// A click on bare terrain clears both the viewport selection and the library category; a click
	/// on the context menu above it does not.
	/// </summary>
	void OnMouseOver()
	{
		if((Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) && !_LibraryUI._ViewPortController.IsMouseOnContexMenu)
		{	
			RVWLBGlobalVars._SelectedViewPortItem =null;
			_LibraryUI._SelectedCategory =null;
		}
	}
	

}
