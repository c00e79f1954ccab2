/*
 * Runs one challenge attempt. It adopts or spawns the player's robot and announces it through
 * RobotLoaded, keeps a run timer, and draws result popups with IMGUI. Scene objects call in:
 * Checkpoint calls Checkpoint, Obstacle calls FailedChallenge, and EndZone calls
 * CompletedChallenge or ShowNotFinishedPopup. Those calls only set flags and schedule hide timers,
 * and OnGUI reads the flags on every pass.
 */
using System;
using UnityEngine;

public class ChallengeManager : MonoBehaviour
{
    /// <summary>
    /// Seconds of running time with paused stretches left out. Update advances it only while the
    /// robot program runs or input is in use.
    /// </summary>
    private float timer;
    private float pausedTime;
    /// <summary>
    /// Set only by FailedChallenge and never cleared here. After a failure, checkpoints and
    /// completion are ignored. completedChallenge blocks failing in the same way.
    /// </summary>
    private bool failedChallenge;
    private bool completedChallenge;
    private bool showCompletedPopup;
    private bool showFailedPopup;
    private bool showCheckpointPopup;
    private bool showNotFinishedPopup;
    private bool showNoRobotCPopup;
    
    public GUIStyle successWindowStyle;
    public GUIStyle failWindowStyle;
    public GUIStyle textStyle;
    public GUIStyle continueButtonStyle;
    public GUIStyle exitButtonStyle;
    public GUIStyle retryButtonStyle;
    public GUIStyle continueButtonFailedStyle;
    public Texture2D checkpointWindow;
    public Texture2D notFinishedWindow;
    public Texture2D noRobotCWindow;
    private string failMessage = string.Empty;

    /// <summary>
    /// Raised with the robot's root transform each time a player robot is adopted or spawned,
    /// including after resets and replacements.
    /// </summary>
    public event Action<Transform> RobotLoaded;

    public GameObject currentRobot {
        get;
        private set;
    }

    private void Awake()
    {
        Application.targetFrameRate = 60;
    }

    void Start()
    {
        // A robot already in the scene is adopted as it is. Otherwise a new one is spawned, and
        // only a spawned robot gets a RobotSerializer.
        var robotControl = FindObjectOfType(typeof(RobotControl)) as RobotControl;
        if (robotControl == null) {
            SpawnLocalPlayer();
        } else {
            currentRobot = robotControl.gameObject;
            if (RobotLoaded != null) {
                RobotLoaded(currentRobot.transform);
            }
        }
    }
    
    public GameObject SpawnLocalPlayer()
    {
        currentRobot = ChallengeStart.SpawnRobot();
        if (currentRobot != null) {
            currentRobot.AddComponent<RobotSerializer>();
            if (RobotLoaded != null) {
                RobotLoaded(currentRobot.transform);
            }
        }
        
        return currentRobot;
    }
    
    public GameObject SpawnRemotePlayer(IModel model, Vector3 position, Quaternion rotation)
    {
        var puppetRobot = Instantiate(model.Load(), position, rotation) as GameObject;
        if (puppetRobot != null) {
            // RobotPuppet strips the copy's sensors and motors and adds a TransformPuppet, so the
            // remote robot only follows received poses.
            puppetRobot.AddComponent<RobotPuppet>();
        }
        return puppetRobot;
    }

    void Update() {
        // Running frames derive timer from level time, while paused frames move pausedTime so
        // timer stays frozen. Example: paused at timer 4 until level time 15 gives pausedTime 11,
        // and running at 15.5 gives timer 4.5.
        if (RobotCControl.state == TEmulatorState.Running || GetComponent<InputController>().InUse)
        {
            showNoRobotCPopup = false;
            timer = (Time.timeSinceLevelLoad - pausedTime);
        } else {
            pausedTime = (Time.timeSinceLevelLoad - timer);
        }
   
    }

    public float getTimer() {
        return timer;
    }

	void OnGUI()
	{
        // The no-RobotC window is drawn on its own. The other four form a chain: completed, then
        // failed, then checkpoint, then not-finished. A window higher in the chain clears the
        // flags of those below it, so they do not reappear once it closes.
        if (showNoRobotCPopup) {
            Rect center = new Rect((Screen.width - noRobotCWindow.width) / 2, (Screen.height - noRobotCWindow.height) / 2, noRobotCWindow.width, noRobotCWindow.height);
            GUI.DrawTexture(center, noRobotCWindow);
        }
		if (showCompletedPopup) {
            // Holding the progress badge drops the flag, so the window is not drawn on later
            // passes.
            if (GetComponent<BadgeNotifier>().HasProgressBadge()) showCompletedPopup = false;

			Rect successRect = new Rect(
				(Screen.width - successWindowStyle.fixedWidth) / 2,
				(Screen.height - successWindowStyle.fixedHeight) / 2,
				successWindowStyle.fixedWidth, successWindowStyle.fixedHeight);

			GUILayout.BeginArea(successRect, successWindowStyle);
			GUILayout.BeginHorizontal();
			if (GUILayout.Button(new GUIContent(), continueButtonStyle))
				showCompletedPopup = false;
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(new GUIContent(), exitButtonStyle))
				ExitToMenu();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
            
            showNotFinishedPopup = false;
            showCheckpointPopup = false;
            
		} else if (showFailedPopup) {
			Rect failRect = new Rect(
				(Screen.width - failWindowStyle.fixedWidth) / 2, 35,
				failWindowStyle.fixedWidth, failWindowStyle.fixedHeight);

			GUILayout.BeginArea(failRect, failWindowStyle);
			if (!string.IsNullOrEmpty(failMessage))
				GUILayout.Label(failMessage, textStyle);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (GUILayout.Button(new GUIContent(), continueButtonFailedStyle))
				showFailedPopup = false;
			GUILayout.Space(5);
			if (GUILayout.Button(new GUIContent(), retryButtonStyle))
				RestartChallenge();
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			
            showNotFinishedPopup = false;
            showCheckpointPopup = false;

		} else if (showCheckpointPopup) {
		    if (GetComponent<BadgeNotifier>().HasMotivationBadge()) showCheckpointPopup = false;

			Rect checkpointRect = new Rect((Screen.width - checkpointWindow.width) / 2, (Screen.height - checkpointWindow.height) / 2,
				checkpointWindow.width, checkpointWindow.height);

			GUI.DrawTexture(checkpointRect, checkpointWindow);
            showNotFinishedPopup = false;
            
        } else if (showNotFinishedPopup) {
            Rect notFinishedRect = new Rect((Screen.width - notFinishedWindow.width) / 2, (Screen.height - notFinishedWindow.height) / 2,
                notFinishedWindow.width, notFinishedWindow.height);

            GUI.DrawTexture(notFinishedRect, notFinishedWindow);
        }
	}
    	
	public void RestartChallenge()
    {
        RobotCControl.StopProgram();
		// Restart challenge
		Application.LoadLevel(Application.loadedLevel);
    }
    
    public void ResetRobotToStart()
    {
        RobotCControl.StopProgram();
        
        if (currentRobot != null) {
            Destroy(currentRobot);
        }
        
        currentRobot = ChallengeStart.SpawnRobot();
        
        if (RobotLoaded != null) {
            RobotLoaded(currentRobot.transform);
        }
    }

    public void ReplaceRobot() {
        if (currentRobot == null) {
            ResetRobotToStart();
            return;
        }

        // Destroy takes effect only at the end of the frame, so the old robot's transform is still
        // readable below and the new robot takes its current pose.
        Destroy(currentRobot);
        
        currentRobot = ChallengeStart.SpawnRobot(currentRobot.transform);
        
        if (RobotLoaded != null) {
            RobotLoaded(currentRobot.transform);
        }
    }
    public void ExitToMenu()
    {
        RobotCControl.StopProgram();
        if (ProductInfo.current != null && (!string.IsNullOrEmpty(ProductInfo.current.menuLevel))) {
            // Go to menu level for this product
            Application.LoadLevel(ProductInfo.current.menuLevel);
        } else {
            // Go to main menu
            Application.LoadLevel(0);
        }
    }

	public void Checkpoint(string slug) {
		if (failedChallenge)
			return;
		
		if (string.IsNullOrEmpty (slug)) {
			// not using achievements, nothing to do, don't show notification
			Debug.LogWarning("Checkpoint achievement slug is null");
			return;
		}

        if (!GetComponent<BadgeNotifier>().HasMotivationBadge()) {
		    showCheckpointPopup = true;
		    // Cancelling first restarts the countdown, so repeated checkpoints keep the popup up
		    // for 2 seconds after the latest one.
		    CancelInvoke("HideCheckpointPopup");
		    Invoke("HideCheckpointPopup", 2f);
        }
		
		Session.current.SendAchievements(new AchievementRef [] { new AchievementRef(slug) });
	}
	
	public void FailedChallenge(string message = "") {
		// Don't allow failing if challenge already complete.
		if (completedChallenge)
			return;

		failedChallenge = true;
		RobotCControl.PauseProgram();
		failMessage = message;
		showFailedPopup = true;
	}
	
	public void CompletedChallenge(string slug = null) {
		// Don't allow completing if challenge already failed.
		if (failedChallenge)
			return;

		completedChallenge = true;
		RobotCControl.PauseProgram();
		
		// The achievement is sent only for a non-empty slug. The completed window is skipped for
		// players who already hold the progress badge.
		if (!string.IsNullOrEmpty (slug)) {
			Session.current.SendAchievements(new AchievementRef [] { new AchievementRef(slug) });
		}

        if (!GetComponent<BadgeNotifier>().HasProgressBadge()) {
		    showCompletedPopup = true;
        }
	}
	
    public void ShowNoRobotCPopup()
    {
        showNoRobotCPopup = true;
        // Lasts 5 seconds from the latest call, but Update hides it sooner once the program runs
        // or input is in use.
        CancelInvoke("HideNoRobotCPopup");
        Invoke("HideNoRobotCPopup", 5f);
    }

    public void HideNoRobotCPopup()
    {
        showNoRobotCPopup = false;
    }

	void HideCheckpointPopup() {
		showCheckpointPopup = false;
	}

    public void ShowNotFinishedPopup() {
        showNotFinishedPopup = true;
        CancelInvoke("HideNotFinishedPopup");
        Invoke("HideNotFinishedPopup", 3f);
    }

    public void HideNotFinishedPopup()
    {
        showNotFinishedPopup = false;
    }
}
