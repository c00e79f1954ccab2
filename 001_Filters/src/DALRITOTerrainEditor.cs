using UnityEngine;



public class DALRITOTerrainEditor : MonoBehaviour
{
	public Library _LibraryUI ;

	
	/// <summary>
	/// A click on bare terrain clears both the viewport selection and the library category.
	/// </summary>
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
		{	
			RVWLBGlobalVars._SelectedViewPortItem =null;
			_LibraryUI._SelectedCategory =null;
		}
	}
	

}
