/*
 * Draws a login screen with three windows: an online CS2N login, a local login, and a form for a
 * new local account. It leaves Session.current set to the resulting session. OnGUI reopens the
 * prompt through doLogin while no window is open and the session is offline; doLogin chooses the
 * window from the previous session's type and then resets Session.current to a NullSession. Each
 * login callback either closes the window and records the tab in PlayerPrefs, or shows a message
 * and puts back a NullSession. Remembered credentials are kept in PlayerPrefs through CredsStore.
 * When the EnableLogin preference is off, Start disables the component and switches to a guest
 * session.
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

// GUI for login screen
public class LoginGUI : MonoBehaviour {

  public GUISkin skinCS2N;
  public GUISkin skinLocal;

  // store these textures
  public Texture tabCS2N;
  public Texture tabLocal;
  public Texture buttonSigninCS2N;
  public Texture buttonSigninLocal;
  public Texture buttonSigninGuest;
  public Texture buttonCreateCS2N;
  public Texture buttonCreateLocal;
  public Texture buttonNewUser;
  public Texture backgroundCS2N;
  public Texture backgroundCS2NDisabled;
  public Texture backgroundLocal;
  public Texture backgroundLocalDisabled;
  public Texture backgroundNewUser;
  public GUIStyle messageStyle;

  /// <summary>
  /// Stored in PlayerPrefs as ActiveLoginTab, where 1 is CS2NLogin and 2 is LocalLogin.
  /// </summary>
  private enum Window { None, CS2NLogin, LocalLogin, LocalNewUser };

  private string username = string.Empty;
  private string password = string.Empty;
  private string firstName = string.Empty;
  private string lastName = string.Empty;
  private string section = string.Empty;

  private static class CredsStore {
    private static readonly byte[] key = System.Text.Encoding.Default.GetBytes("fAphe6Ek8gus9P2UpRApu7edEfRaXaSP3yustuqarApre5ar6stUhEku2eweFreD");

    /// <summary>
    /// Each byte is XORed with the key byte at i mod the key length, and XOR applied twice gives
    /// back the original byte. So the same function encodes in the setter and decodes in the
    /// getter.
    /// </summary>
    private static string crypt(string s) {
      var sbytes = System.Text.Encoding.Default.GetBytes(s);
      for (int i = 0; i != sbytes.Length; i++) {
        sbytes[i] ^= key[i % key.Length];
      }
      return System.Text.Encoding.Default.GetString(sbytes);
    }

    public static string password {
      // An unset preference returns an empty string, which crypt leaves empty.
      get { return crypt(PlayerPrefs.GetString("RememberedPassword", string.Empty)); }
      set { PlayerPrefs.SetString("RememberedPassword", crypt(value)); }
    }
    public static string username {
      get { return PlayerPrefs.GetString("RememberedUser", string.Empty); }
      set { PlayerPrefs.SetString("RememberedUser", value); }
    }
    /// <summary>
    /// PlayerPrefs has no bool type, so the flag is stored as 0 or 1, and an unset value reads as
    /// false.
    /// </summary>
    public static bool remember {
      get { return PlayerPrefs.GetInt("RememberCreds", 0) != 0; }
      set { PlayerPrefs.SetInt("RememberCreds", value ? 1 : 0); }
    }
  }

  /// <summary>
  /// The setter also toggles the component so OnGUI starts or stops at once. The default of 1 means
  /// the prompt is shown until the preference is explicitly turned off.
  /// </summary>
  public bool enableLoginPrompt {
    get { return PlayerPrefs.GetInt("EnableLogin", 1) != 0; }
    set {
      enabled = value;
      PlayerPrefs.SetInt("EnableLogin", value ? 1 : 0);
    }
  }
  private string cs2n_message = string.Empty;
  private string local_message = string.Empty;
  /// <summary>
  /// True only for the event in which Return goes down after having been up. enterDown stops key
  /// repeat from firing it again until a KeyUp.
  /// </summary>
  private bool pressedEnter;
  private bool enterDown;
  /// <summary>
  /// Holds the previous availability so that a message set while unavailable is cleared when the
  /// service comes back.
  /// </summary>
  private bool available = true;

  // which window is currently active
  private Window activeWindow = Window.None;

  void Start() {
    enabled = enableLoginPrompt;

    // If login is disabled, then immediately become a guest user
    if (!enableLoginPrompt && Session.current is NullSession) {
      Session.current = new GuestSession();
    }
  }

  void DetectEnterKey() {
    // Cleared on every call, so Enter counts only for the event that carries it. The method runs
    // in OnGUI and again inside each window function.
    pressedEnter = false;
    if (UnityEngine.Event.current.keyCode == KeyCode.Return) {
      if (UnityEngine.Event.current.type == EventType.KeyDown) {
        pressedEnter = !enterDown;
        enterDown = true;
      } else if (UnityEngine.Event.current.type == EventType.KeyUp) {
        enterDown = false;
      }
    }
  }

  void OnGUI() {
    // This runs on every GUI event, so an offline session with no window open brings the prompt
    // back immediately.
    if (!isWindowOpen() && !Session.current.IsOnline()) {
      doLogin();
    }
    DetectEnterKey();
    switch (activeWindow) {
    case Window.None:
      break;
    case Window.CS2NLogin:
      GUI.skin = skinCS2N;
      // A keyboard-focus control ID serves as the window ID, and FocusWindow keeps the window in
      // front on each event.
      int cs2n_window_id = GUIUtility.GetControlID(FocusType.Keyboard);
      GUI.Window(cs2n_window_id, new Rect(100, 150, 600, 300), DoCS2NLoginWindow, string.Empty);
      GUI.FocusWindow(cs2n_window_id);
      break;
    case Window.LocalLogin:
      GUI.skin = skinLocal;
      int local_login_window_id = GUIUtility.GetControlID(FocusType.Keyboard);
      GUI.Window(local_login_window_id, new Rect(100, 150, 600, 300), DoLocalLoginWindow, string.Empty);
      GUI.FocusWindow(local_login_window_id);
      break;
    case Window.LocalNewUser:
      GUI.skin = skinLocal;
      int local_newuser_window_id = GUIUtility.GetControlID(FocusType.Keyboard);
      GUI.Window(local_newuser_window_id, new Rect(100, 150, 600, 300), DoNewUserWindow, string.Empty);
      GUI.FocusWindow(local_newuser_window_id);
      break;
    }
  }

  /// <summary>call to show the login screen</summary>
  public void doLogin() {
    enabled = true;
    cs2n_message = string.Empty;
    local_message = string.Empty;
    username = CredsStore.remember ? CredsStore.username : string.Empty;
    password = CredsStore.remember ? CredsStore.password : string.Empty;

    // should prompt to show the login window corresponding to the most-recent previous session.
    switch (Session.current.GetType().Name) {
    case "NullSession":
      activeWindow = (Window)PlayerPrefs.GetInt("ActiveLoginTab", 1);
      break;
    case "CS2N":
      activeWindow = Window.CS2NLogin;
      break;
    case "LocalSession":
    case "GuestSession":
      activeWindow = Window.LocalLogin;
      break;
    default:
      activeWindow = Window.CS2NLogin;
      break;
    }

    // This must come after the switch, which reads the type of the old session.
    Session.current = new NullSession();
  }

  /// <summary>will return true iff is showing the login window</summary>
  public bool isWindowOpen() {
    return activeWindow != Window.None;
  }

  /// <summary>Draws the window tabs. To be called within a GUI.Window</summary>
  private void DrawTabs() {
    // Switching tabs clears both messages so an error from one window does not show in the other.
    if (GUI.Button(new Rect(169, 6, 155, 40), tabLocal)) {
      activeWindow = Window.LocalLogin;
      cs2n_message = string.Empty;
      local_message = string.Empty;
    }
    if (GUI.Button(new Rect(12, 6, 155, 40), tabCS2N)) {
      activeWindow = Window.CS2NLogin;
      cs2n_message = string.Empty;
      local_message = string.Empty;
    }
  }

  /// <summary>Local login window</summary>
  private void DoLocalLoginWindow(int windowID) {

    // reset error message if session becomes un-available, and re-check session availability
    if (!available) {
      local_message = string.Empty;
    }
    available = LocalSession.IsAvailable();

    // make the window show up with their assets
    GUI.Label(new Rect(0, 0, 600, 300), available ? backgroundLocal : backgroundLocalDisabled);
    // Greys out the create, field, sign-in and remember controls when local login is unavailable.
    // GUI.enabled is restored before the guest button and tabs are drawn, so those stay usable.
    GUI.enabled = available;
    if (!available) {
      local_message = "You do not have the ability to log in locally on this computer";
    }


    // create new user
    if (GUI.Button(new Rect(20, 235, 180, 40), buttonCreateLocal)) {
      firstName = string.Empty;
      lastName = string.Empty;
      section = string.Empty;
      username = string.Empty;
      password = string.Empty;
      local_message = string.Empty;
      activeWindow = Window.LocalNewUser;
    }

    // login text fields
    DetectEnterKey();
    GUI.SetNextControlName("textUsername");
    username = GUI.TextField(new Rect(344, 98, 225, 20), username);
    GUI.SetNextControlName("textPassword");
    password = GUI.PasswordField(new Rect(344, 127, 225, 20), password, char.Parse("*"));

    // login button
    if (GUI.Button(new Rect(402, 193, 180, 40), buttonSigninLocal) || pressedEnter) {
      Session.current = new LocalSession();
      // The callback reads username and password from the fields when it runs, not when Login was
      // called. Every failure puts back a NullSession so the prompt stays offline.
      Session.current.Login(username, password, result => {
        switch (result) {
        case LoginResult.SUCCESS:
          if (CredsStore.remember) {
            CredsStore.username = username;
            CredsStore.password = password;
          }
          Debug.Log("Local Login Successful");
          local_message = string.Empty;
          activeWindow = Window.None;
          // Records the local tab so the next prompt from a NullSession opens this window.
          PlayerPrefs.SetInt("ActiveLoginTab", 2);
          break;
        case LoginResult.ERROR_SEARCH:
          Debug.Log("Local login credential mismatch");
          local_message = "Your username or password are incorrect";
          Session.current = new NullSession();
          break;
        case LoginResult.ERROR_NO_ACCESS:
          Debug.Log("Local login access denied");
          local_message = "You do not have the ability to log in locally on this computer";
          Session.current = new NullSession();
          break;
        case LoginResult.ERROR_UNKNOWN:
          Debug.Log("Unknown local login error");
          local_message = "An unknown error occurred when trying to log in. Please try again.";
          Session.current = new NullSession();
          break;
        }
      });
    }

    // Written on every GUI event. Unticking the box erases any stored username and password at
    // once.
    CredsStore.remember = GUI.Toggle(new Rect(547, 150, 25, 25), CredsStore.remember, string.Empty);
    if (!CredsStore.remember) {
      CredsStore.username = string.Empty;
      CredsStore.password = string.Empty;
    }
    GUI.enabled = true;


    // guest session button
    if (GUI.Button(new Rect(402, 235, 180, 40), buttonSigninGuest)) {
      Session.current = new GuestSession();
      activeWindow = Window.None;
      PlayerPrefs.SetInt("ActiveLoginTab", 2);
    }

    // tabs and error messages
    DrawTabs();
    GUI.Label(new Rect(212, 175, 180, 100), local_message, messageStyle);
  }

  /// <summary>Draws the login window for the CS2N login</summary>
  private void DoCS2NLoginWindow(int windowID) {

    // reset error message if session becomes un-available, and re-check session availability
    if (!available) {
      cs2n_message = string.Empty;
    }
    available = CS2N.IsAvailable();

    // make the window show up with their assets
    GUI.Label(new Rect(0, 0, 600, 300), !available ? backgroundCS2NDisabled : backgroundCS2N);
    GUI.enabled = available;
    if (!available) {
      cs2n_message = "Connecting to CS2N...\nMake sure you are connected to the Internet or use a local account";
    }

    // new user button
    if (GUI.Button(new Rect(20, 235, 180, 40), buttonCreateCS2N)) {
      Application.OpenURL("http://www.cs2n.org/signup");
    }

    // login prompt
    var already_logging_in = Session.current is CS2N;
    // While a CS2N session exists, for example during a pending login, the fields are locked; &=
    // keeps them locked when the service is unavailable as well.
    GUI.enabled &= !already_logging_in;

    // login text fields
    DetectEnterKey();
    GUI.SetNextControlName("textUsername");
    username = GUI.TextField(new Rect(344, 98, 225, 20), username);
    GUI.SetNextControlName("textPassword");
    password = GUI.PasswordField(new Rect(344, 127, 225, 20), password, char.Parse("*"));

    // login button
    GUI.enabled = available;
    if (GUI.Button(new Rect(402, 235, 180, 40), buttonSigninCS2N) || pressedEnter) {
      if (!already_logging_in) {
        // Stays visible until the callback replaces or clears it.
        cs2n_message = "Logging in...";
        Session.current = new CS2N();
        Session.current.Login(username, password, result => {
          switch (result) {
          case LoginResult.SUCCESS:
            if (CredsStore.remember) {
              CredsStore.username = username;
              CredsStore.password = password;
            }
            Debug.Log("CS2N Login Successful");
            cs2n_message = string.Empty;
            activeWindow = Window.None;
            PlayerPrefs.SetInt("ActiveLoginTab", 1);
            break;
          case LoginResult.ERROR_SEARCH:
            Debug.Log("Login Unsuccessful");
            cs2n_message = "Could not log into CS2N.\nCheck your username and password";
            Session.current = new NullSession();
            break;
          case LoginResult.ERROR_NO_ACCESS:
            Debug.Log("CS2N Unreachable");
            cs2n_message = "Could not connect to CS2N. Please check that you are connected to the Internet.";
            Session.current = new NullSession();
            break;
          case LoginResult.ERROR_UNKNOWN:
            Debug.Log("CS2N Unknown Login Error");
            cs2n_message = "An unknown error occurred when trying to log in to CS2N. Please try again.";
            Session.current = new NullSession();
            break;
          }
        });
      }
    }

    CredsStore.remember = GUI.Toggle(new Rect(547, 150, 25, 25), CredsStore.remember, string.Empty);
    if (!CredsStore.remember) {
      CredsStore.username = string.Empty;
      CredsStore.password = string.Empty;
    }
    GUI.enabled = true;


    // tabs and error messages
    DrawTabs();
    GUI.Label(new Rect(212, 185, 200, 45), cs2n_message, messageStyle);
  }

  /// <summary>creates a new user account. To be called within a GUI.Window</summary>
  private void DoNewUserWindow(int windowid) {
    GUI.Label(new Rect(0, 0, 600, 300), backgroundNewUser);

    // login text fields
    DetectEnterKey();
    GUI.SetNextControlName("textFirstname");
    firstName = GUI.TextField(new Rect(344, 98, 225, 20), firstName);
    GUI.SetNextControlName("textLastname");
    lastName = GUI.TextField(new Rect(344, 127, 225, 20), lastName);
    GUI.SetNextControlName("textSection");
    section = GUI.TextField(new Rect(344, 156, 225, 20), section);
    GUI.SetNextControlName("textUsername");
    username = GUI.TextField(new Rect(344, 185, 225, 20), username);
    GUI.SetNextControlName("textPassword");
    password = GUI.PasswordField(new Rect(344, 214, 225, 20), password, char.Parse("*"));

    // sign up
    if (GUI.Button(new Rect(337, 235, 240, 40), buttonNewUser) || pressedEnter) {
      // An empty required field blocks creation and only sets the message.
      if (string.IsNullOrEmpty(firstName) ||
          string.IsNullOrEmpty(lastName) ||
          string.IsNullOrEmpty(section) ||
          string.IsNullOrEmpty(username) ||
          string.IsNullOrEmpty(password)) {
        local_message = "Please fill out all information fields";
      } else {
        var sess = new LocalSession();
        // NewUser returns synchronously; here ERROR_SEARCH means the username is already taken.
        var result = sess.NewUser(username, password, section, firstName, lastName);
        switch (result) {
        case LoginResult.SUCCESS:
          Debug.Log("New User Created");
          // Session.current is replaced only when creation succeeds; on the other results it is
          // left unchanged.
          Session.current = sess;
          Session.current.Login(username, password, success => {
            if (success == LoginResult.SUCCESS) {
              if (CredsStore.remember) {
                CredsStore.username = username;
                CredsStore.password = password;
              }
              Debug.Log("Login Successful after creating local user");
              local_message = string.Empty;
              activeWindow = Window.None;
              PlayerPrefs.SetInt("ActiveLoginTab", 2);
            } else {
              Debug.Log("Login Unsuccessful after creating local user: " + System.Enum.GetName(typeof(LoginResult), success));
              local_message = "Could not login with the newly created user account. Please try again";
              Session.current = new NullSession();
            }
          });
          break;
        case LoginResult.ERROR_SEARCH:
          Debug.Log("User already exists");
          local_message = "That username is already taken. Please choose a different one";
          break;
        case LoginResult.ERROR_NO_ACCESS:
          Debug.Log("Access denied when creating user");
          local_message = "You are not able to create new accounts";
          break;
        case LoginResult.ERROR_UNKNOWN:
          Debug.Log("Could not create new user (generic error)");
          local_message = "The new user account could not be created";
          break;
        }
      }
    }

    // tabs and error messages
    DrawTabs();
    // The message sits lower-left here so it does not overlap the five fields.
    GUI.Label(new Rect(48, 220, 195, 60), local_message, messageStyle);
  }
}
