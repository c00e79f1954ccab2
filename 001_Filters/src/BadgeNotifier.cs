/*
 * Shows earned achievements on screen by keeping the latest Motivation, Progress and Mastery
 * achievement in fields that OnGUI draws from each frame. EnqueueAchievement is attached to
 * Session.current.AchievementEarned in Start and detached in OnDestroy. Motivation badges slide
 * down from above the screen, stay for a fixed time and slide back. Progress badges show a
 * centered window with continue and exit buttons. A Mastery badge plays a full-screen movie and
 * then exits to the menu through ChallengeManager. Nothing is stored or drawn while
 * CS2N.showBadges is false.
 */
using UnityEngine;
using System;
using System.Linq;

[RequireComponent(typeof(ChallengeManager))]
public class BadgeNotifier : MonoBehaviour {
  private ChallengeManager challengemanager;

  public GUIStyle motivationWindowStyle;
  public GUIStyle progressWindowStyle;
  public GUIStyle textStyle;
  public GUIStyle continueButtonStyle;
  public GUIStyle exitButtonStyle;

  /// <summary>
  /// Pixels per second, used by both the opening and the closing slide.
  /// </summary>
  private const float slideSpeed = 200.0f;
  private const float motivationDuration = 4.0f;
  private const float progressDuration = 3.0f;
  private Achievement motivation_achievement;
  private Achievement progress_achievement;
  private Achievement mastery_achievement;
  private MovieTexture movie;

  private float startOpenTime;
  private float startCloseTime;
  private float popupPosition;

  private void Start() {
    challengemanager = GetComponent<ChallengeManager>();
    startOpenTime = Mathf.NegativeInfinity;
    startCloseTime = Mathf.NegativeInfinity;
    Session.current.AchievementEarned += EnqueueAchievement;
  }

  private void OnDestroy() {
    Session.current.AchievementEarned -= EnqueueAchievement;
  }

  /// <summary>
  /// Mathf.Lerp clamps t to 0..1. Before startCloseTime the inner target is 0 (fully shown);
  /// afterwards it moves toward -fixedHeight. The outer lerp slides from popupPosition to that
  /// target. With fixedHeight 100, the popup starts at -100, reaches 0 after 0.5 s, stays until 4
  /// s, then takes another 0.5 s to rise. Both times start at negative infinity, so before any
  /// badge arrives the result is -fixedHeight, which is hidden.
  /// </summary>
  private float currentPopupPosition() {
    float closePosition = Mathf.Lerp(0.0f, -motivationWindowStyle.fixedHeight, (Time.time - startCloseTime) * slideSpeed / motivationWindowStyle.fixedHeight);
    return Mathf.Lerp(popupPosition, closePosition, (Time.time - startOpenTime) * slideSpeed / Mathf.Abs(closePosition - popupPosition));
  }

  public bool HasProgressBadge() {
    return progress_achievement != null;
  }
  public bool HasMotivationBadge() {
    return motivation_achievement != null;
  }

  // GUI For notifications
  private void OnGUI() {
    if (CS2N.showBadges) {
      if (motivation_achievement != null) {
        var area = new Rect((Screen.width - motivationWindowStyle.fixedWidth) / 2, currentPopupPosition(), motivationWindowStyle.fixedWidth, motivationWindowStyle.fixedHeight);
        GUI.BeginGroup(area, motivationWindowStyle);

        var achievements = LevelInfo.current.achievements.DeRef().Where(ach => ach.GetLevel() == Achievement.Level.Motivation);
        var numAchievements = achievements.Count();
        // With more than four badges, the list is shifted so the earned badge lands in the last of
        // four slots. For six badges and ordinal 5, it skips two and draws the third to sixth
        // entries.
        if (numAchievements > 4) {
          if (motivation_achievement.GetOrdinal() >= 4) {
            if (motivation_achievement.GetOrdinal() < numAchievements) {
              achievements = achievements.Skip(motivation_achievement.GetOrdinal() - 3).Take(4);
            } else {
              achievements = achievements.Skip(motivation_achievement.GetOrdinal() - 4);
            }
          }
          numAchievements = 4;
        }
        int i = 0;
        foreach (var ach in achievements) {
          // Unpassed badges leave their slot empty because i still advances. The tooltip carries
          // the slug for the hover check below.
          if (ach.passed)
            GUI.Label(new Rect((motivationWindowStyle.fixedWidth - (80 * numAchievements)) / 2 + 80 * i, 50, 70, 70), new GUIContent(ach.icon.GetImage(), ach.slug), GUIStyle.none);
          i++;
        }

        var name = motivation_achievement.name;
        // Hovering a drawn icon sets GUI.tooltip to its slug, so the caption shows that badge's
        // name instead of the earned one.
        if (GUI.tooltip.StartsWith("DALRITO-")) {
          name = Session.current.GetAchievementInfo(GUI.tooltip).name;
        }
        var dim = textStyle.CalcSize(new GUIContent(name));
        // Placed at the window's fixed height plus its bottom overflow, so the caption sits just
        // under the drawn frame.
        GUI.Label(new Rect((motivationWindowStyle.fixedWidth - dim.x) / 2, motivationWindowStyle.fixedHeight + motivationWindowStyle.overflow.bottom, dim.x, dim.y), name, textStyle);

        GUI.EndGroup();
      }
      if (progress_achievement != null) {
        var area = new Rect((Screen.width - progressWindowStyle.fixedWidth) / 2, (Screen.height - progressWindowStyle.fixedHeight) / 2, progressWindowStyle.fixedWidth, progressWindowStyle.fixedHeight);
        GUILayout.BeginArea(area, progressWindowStyle);

        GUILayout.Space(37);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label(progress_achievement.icon.GetImage(), GUIStyle.none, GUILayout.Width(230), GUILayout.Height(230));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.Space(8);

        GUILayout.Label(progress_achievement.name, textStyle);

        // When a mastery badge is pending, no buttons are drawn; the timer started in
        // EnqueueAchievement clears this window instead.
        if (mastery_achievement == null) {
          GUILayout.Space(10);
          GUILayout.BeginHorizontal();
          if (GUILayout.Button(new GUIContent(), continueButtonStyle)) {
            progress_achievement = null;
          }
          GUILayout.FlexibleSpace();
          if (GUILayout.Button(new GUIContent(), exitButtonStyle)) {
            challengemanager.ExitToMenu();
          }
          GUILayout.EndHorizontal();
        }
        GUILayout.EndArea();
      } else if (mastery_achievement != null) {
        if (movie == null) {
          // Loaded once. The mastery icon must be a ResourceImage whose src names a MovieTexture
          // resource, and its audio plays through the AudioSource on the object named "Camera".
          movie = (MovieTexture)Resources.Load(((ResourceImage)mastery_achievement.icon).src, typeof(MovieTexture));
          movie.loop = false;
          var au = GameObject.Find("Camera").GetComponent<AudioSource>();
          au.clip = movie.audioClip;
          movie.Play();
          au.Play();
        }

        if (movie.isPlaying) {
          GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), movie);
        } else {
          // When playback ends, control leaves to the menu.
          challengemanager.ExitToMenu();
        }

      }
    }
  }

  public void EnqueueAchievement(Achievement ach) {
    if (ach == null)
      return;

    if (CS2N.showBadges) {
      switch (ach.GetLevel()) {
      case Achievement.Level.Motivation:
        motivation_achievement = ach;
        // The current position is captured before the times are reset, so a new badge arriving
        // mid-slide continues from where the old one was.
        popupPosition = currentPopupPosition();
        startOpenTime = Time.time;
        startCloseTime = Time.time + motivationDuration;
        break;
      case Achievement.Level.Progress:
        progress_achievement = ach;
        // A progress badge that arrives after a mastery badge has no buttons, so it hides itself
        // after progressDuration.
        if (mastery_achievement != null)
          Invoke("HideProgress", progressDuration);
        break;
      case Achievement.Level.Mastery:
        mastery_achievement = ach;
        // Turn off the other gui's
        ((SmallMainGUI)FindObjectOfType(typeof(SmallMainGUI))).enabled = false;
        ((SwitchCamera)FindObjectOfType(typeof(SwitchCamera))).enabled = false;
        if (progress_achievement != null) {
          Invoke("HideProgress", progressDuration);
        }
        break;
      }
    }
  }
  public void HideProgress() {
    // The Progress and Mastery cases can both schedule this method, so any other pending call is
    // cancelled.
    CancelInvoke("HideProgress");
    progress_achievement = null;
  }
}
