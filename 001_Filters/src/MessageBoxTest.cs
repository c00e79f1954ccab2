/*
 * Test harness: pressing M opens a three-button box and stores its number, and the broadcast reply
 * is logged using the button labels it showed.
 */
using UnityEngine;

public class MessageBoxTest : MonoBehaviour {

    private int messageboxnum;

	void Update () {
	
        if (Input.GetKeyDown(KeyCode.M))
        {
            messageboxnum = MessageBox.Show("File allready exists! Overwrite?", "The file ... does allready exist! Do you want to replace it?", "Yes", "No", "Cancel", gameObject);
        }
	}
    
    public void MessageBoxResultEvent(MBResult result)
    {
       
        // Results from other boxes are ignored; here OK, CANCEL and OTHER map to the Yes, No and
        // Cancel labels.
        if (result.seqnum == messageboxnum)
        {
            if (result.result == MessageBoxResult.OK) 
            {
                Debug.Log("Yes");
            } 
            else if (result.result == MessageBoxResult.CANCEL) 
            {
                Debug.Log("No");
            } 
            else if (result.result == MessageBoxResult.OTHER) 
            {
                Debug.Log("Cancel");
            }
        }
    }
}
