/*
 * Shows a message window with one, two or three buttons and reports which one was chosen. Each
 * Show overload fills in a new box and centres it. It then adds the box to the MessageBoxes list
 * of the GUIDialogShower on the object tagged GUIDialogShower, and returns the sequence number
 * taken from that component. Draw uses GUI.Window, so it must run inside an OnGUI pass, and
 * WindowLoop picks a button layout from which labels are empty. A choice clears visible and takes
 * the box off the shower's list. It then delivers an MBResult with the choice and sequence number,
 * either to a SavePanel caller directly or as a MessageBoxResultEvent broadcast to the caller
 * GameObject.
 */
using System;
using UnityEngine;

public class MessageBox : ScriptableObject
{
    public bool visible;
    public string m_message = String.Empty;
    public string m_OKString = String.Empty;
    public string m_CANCELString = String.Empty;
    public string m_OTHERString = String.Empty;
    public string m_title = String.Empty;
    /// <summary>
    /// One MBResult per box, refilled and sent on each choice, so every receiver gets this same
    /// object.
    /// </summary>
    private MBResult result = new MBResult();
    public GameObject m_caller;
    /// <summary>
    /// Set only by the SavePanel overload; in the three-button layout it is used instead of
    /// m_caller.
    /// </summary>
    public SavePanel scaller;
    public GUIDialogShower m_gds;
    public Rect rect;
    /// <summary>
    /// Stays -1 until Show stores the shower's number; it is copied into result so receivers can
    /// match a reply to the box they opened.
    /// </summary>
    public int seqnum = -1;

    /// <summary>
    /// Pressed flags are true only for the first KeyDown of a press; the Down flags remember that
    /// the key is still held.
    /// </summary>
    private bool pressedEnter;
    private bool enterDown;
    private bool pressedEsc;
    private bool EscDown;

    /// <summary>
    /// With all three labels set, WindowLoop places OK at x 190, OTHER at 255 and CANCEL at 320;
    /// Enter chooses OK and Escape chooses OTHER.
    /// </summary>
    public static int Show(string title, string message, string OKButton, string CANCELButton, string OTHERButton, GameObject caller)
    {

        var scrp = new MessageBox();
        scrp.m_message = message;
        scrp.m_title = title;
        scrp.m_OKString = OKButton;
        scrp.m_CANCELString = CANCELButton;
        scrp.m_OTHERString = OTHERButton;
        scrp.visible = true;
        scrp.m_caller = caller;
        // Centres a 400 by 150 window; on a 1920 by 1080 screen its corner is at (760, 465).
        scrp.rect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, 400, 150);

        // The scene needs an object tagged GUIDialogShower that carries a GUIDialogShower
        // component, or the following lines throw a NullReferenceException.
        var go = GameObject.FindWithTag("GUIDialogShower");
        scrp.m_gds = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
        scrp.m_gds.MessageBoxes.Add(scrp);

        // Callers keep this number to recognise their reply in MessageBoxResultEvent.
        scrp.seqnum = scrp.m_gds.GetSeqNum();
        return (scrp.seqnum);
    }

    /// <summary>
    /// OTHER stays empty, so OK sits at x 320 and CANCEL at 255; Enter chooses OK and Escape has no
    /// effect.
    /// </summary>
    public static int Show(string title, string message, string OKButton, string CANCELButton, GameObject caller)
    {
        var scrp = new MessageBox();
        scrp.m_message = message;
        scrp.m_title = title;
        scrp.m_OKString = OKButton;
        scrp.m_CANCELString = CANCELButton;
        scrp.visible = true;
        scrp.m_caller = caller;
        scrp.rect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, 400, 150);

        var go = GameObject.FindWithTag("GUIDialogShower");
        scrp.m_gds = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
        scrp.m_gds.MessageBoxes.Add(scrp);

        scrp.seqnum = scrp.m_gds.GetSeqNum();
        return (scrp.seqnum);
    }

    /// <summary>
    /// Built through CreateInstance, with m_caller left null; with all three labels set, results go
    /// straight to scaller.MessageBoxResultEvent.
    /// </summary>
    public static int Show(string title, string message, string OKButton, string CANCELButton, string OTHERButton, SavePanel caller)
    {

        var scrp = ScriptableObject.CreateInstance<MessageBox>();
        scrp.m_message = message;
        scrp.m_title = title;
        scrp.m_OKString = OKButton;
        scrp.m_CANCELString = CANCELButton;
        scrp.m_OTHERString = OTHERButton;
        scrp.visible = true;
        scrp.scaller = caller;
        scrp.rect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, 400, 150);

        var go = GameObject.FindWithTag("GUIDialogShower");
        scrp.m_gds = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
        scrp.m_gds.MessageBoxes.Add(scrp);

        scrp.seqnum = scrp.m_gds.GetSeqNum();
        return (scrp.seqnum);
    }

    /// <summary>
    /// Single-button layout with OK at x 320; Enter also chooses it.
    /// </summary>
    public static int Show(string title, string message, string OKButton, GameObject caller)
    {
        var scrp = new MessageBox();
        scrp.m_message = message;
        scrp.m_title = title;
        scrp.m_OKString = OKButton;
        scrp.visible = true;
        scrp.m_caller = caller;
        scrp.rect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, 400, 150);

        var go = GameObject.FindWithTag("GUIDialogShower");
        scrp.m_gds = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
        scrp.m_gds.MessageBoxes.Add(scrp);

        scrp.seqnum = scrp.m_gds.GetSeqNum();
        return (scrp.seqnum);
    }

    /// <summary>
    /// Same as the one-button overload, with the label fixed to "OK".
    /// </summary>
    public static int Show(string title, string message, GameObject caller)
    {
        var scrp = new MessageBox();
        scrp.m_message = message;
        scrp.m_title = title;
        scrp.m_OKString = "OK";
        scrp.visible = true;
        scrp.m_caller = caller;
        scrp.rect = new Rect(Screen.width / 2 - 200, Screen.height / 2 - 75, 400, 150);

        var go = GameObject.FindWithTag("GUIDialogShower");
        scrp.m_gds = (GUIDialogShower)go.GetComponent(typeof(GUIDialogShower));
        scrp.m_gds.MessageBoxes.Add(scrp);

        scrp.seqnum = scrp.m_gds.GetSeqNum();
        return (scrp.seqnum);
    }

    /// <summary>
    /// Assigning GUI.Window's return value back to rect keeps the position that GUI.DragWindow
    /// changes from one frame to the next.
    /// </summary>
    public void Draw(GUISkin skin)
    {
        GUI.skin = skin;
        rect = GUI.Window(222, rect, WindowLoop, m_title);
    }

    void DetectKeyPressed()
    {
        // Cleared on every call, so it is true only during the event that brought the first
        // KeyDown.
        pressedEnter = false;
        if (Event.current.keyCode == KeyCode.Return)
        {
            switch (Event.current.type)
            {
                case EventType.KeyDown:
                    pressedEnter = !enterDown; //pressedEnter would get set even when you hold down the key
                    enterDown = true;
                    break;
                // KeyUp re-arms the key, so the next KeyDown counts as a new press.
                case EventType.KeyUp:
                    enterDown = false;
                    break;
                default:
                    break;
            }
        }

        if (Event.current.keyCode == KeyCode.Escape)
        {
            switch (Event.current.type)
            {
                case EventType.KeyDown:
                    pressedEsc = !EscDown; 
                    EscDown = true;
                    break;
                case EventType.KeyUp:
                    EscDown = false;
                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// Runs for each GUI event aimed at this window; refocusing on every pass keeps the box in
    /// front and holding keyboard focus.
    /// </summary>
    void WindowLoop(int id)
    {
        GUI.UnfocusWindow();
        GUI.BringWindowToFront(id); 
        GUI.FocusWindow(id);

        // Keys are read before the buttons so that Enter or Escape can act as a button press in
        // the same pass.
        DetectKeyPressed();

        GUI.Label(new Rect(30, 40, 300, 80), m_message);
        // The layout depends on which labels are empty: with both CANCEL and OTHER empty, only OK
        // is drawn.
        if (m_CANCELString == string.Empty && m_OTHERString == string.Empty)
        {
            if (GUI.Button(new Rect(320, 100, 60, 30), m_OKString) || pressedEnter)
            {
                result.result = MessageBoxResult.OK;
                result.seqnum = seqnum;
                visible = false;
                m_gds.MessageBoxes.Remove(this);

                // BroadcastMessage calls MessageBoxResultEvent on every component of m_caller and
                // its children; DontRequireReceiver means no error is raised if none has the
                // method.
                m_caller.BroadcastMessage("MessageBoxResultEvent", result, SendMessageOptions.DontRequireReceiver);
       
                }
        }
        if (m_CANCELString != string.Empty && m_OTHERString == string.Empty)
        {
            if (GUI.Button(new Rect(320, 100, 60, 30), m_OKString) || pressedEnter)
            {
                result.result = MessageBoxResult.OK;
                result.seqnum = seqnum;
                visible = false;
                m_gds.MessageBoxes.Remove(this);
                m_caller.BroadcastMessage("MessageBoxResultEvent", result, SendMessageOptions.DontRequireReceiver);
       
                }
            // Cancel has no keyboard shortcut in the two-button layout.
            if (GUI.Button(new Rect(255, 100, 60, 30), m_CANCELString))
            {
                result.result = MessageBoxResult.CANCEL;
                result.seqnum = seqnum;
                visible = false;
                m_gds.MessageBoxes.Remove(this);
                m_caller.BroadcastMessage("MessageBoxResultEvent", result, SendMessageOptions.DontRequireReceiver);
       
                }
        }

        if (m_CANCELString != string.Empty && m_OTHERString != string.Empty)
        {
            if (GUI.Button(new Rect(190, 100, 60, 30), m_OKString) || pressedEnter)
            {
                result.result = MessageBoxResult.OK;
                result.seqnum = seqnum;
                visible = false;
                m_gds.MessageBoxes.Remove(this);

                // A SavePanel caller is called directly rather than through a broadcast.
                if (scaller != null) 
                {
                    scaller.MessageBoxResultEvent(result);
                } else
                {
                    m_caller.BroadcastMessage("MessageBoxResultEvent", result, SendMessageOptions.DontRequireReceiver);
                }
            }

            if (GUI.Button(new Rect(320, 100, 60, 30), m_CANCELString))
            {
                result.result = MessageBoxResult.CANCEL;
                result.seqnum = seqnum;
                visible = false;
                m_gds.MessageBoxes.Remove(this);
                if (scaller != null)
                {
                    scaller.MessageBoxResultEvent(result);
                }
                else
                {
                    m_caller.BroadcastMessage("MessageBoxResultEvent", result, SendMessageOptions.DontRequireReceiver);
                }
            }

            // In this layout Escape picks OTHER, not CANCEL.
            if (GUI.Button(new Rect(255, 100, 60, 30), m_OTHERString) || pressedEsc)
            {
                result.result = MessageBoxResult.OTHER;
                result.seqnum = seqnum;
                visible = false;
                m_gds.MessageBoxes.Remove(this);
                if (scaller != null)
                {
                    scaller.MessageBoxResultEvent(result);
                }
                else
                {
                    m_caller.BroadcastMessage("MessageBoxResultEvent", result, SendMessageOptions.DontRequireReceiver);
                }
            }
        }

        // Called last so the buttons get mouse clicks first; the rest of the window can be
        // dragged.
        GUI.DragWindow();

    }

}
