/*
 * Runs a timed drone mission on this object and drives its on-screen panel, sounds and the
 * checkpoint children. StartMission counts down for three seconds, gives control back through
 * ChangeActive broadcasts and then sets pStartMiss. While pStartMiss is set, FixedUpdate aims the
 * compass and counts pTimeMission down until time runs out. A timeout calls FieldMission, which
 * shows a failure panel and freezes time, while EndMission shows the score and then calls
 * ExitMission to restore state and load level 1. Start disables the component and every public
 * method checks enabled, so nothing here acts until enabled is set true again.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Mission_01 : MonoBehaviour
{
    /// <summary>
    /// True only while the mission clock runs; StartMission sets it after the countdown, and the
    /// end, fail, exit and game-over paths clear it.
    /// </summary>
    public bool pStartMiss;

    /// <summary>
    /// Starting tick count kept from setTimeMission so FixedUpdate can reset pTimeMission when time
    /// runs out.
    /// </summary>
    private int pTime;

    public GUITexture GUI_Beckgr;

    public GUIText GUI_Title;

    public GUIText GUI_Text;

    public GameObject GUI_Button_TryAgain;

    public GUIText GUI_Button_TryAgain_Text;

    public AudioClip StartSound;

    public AudioClip CountSound;

    public AudioClip FinishSound;

    public bool isFree;

    /// <summary>
    /// Remaining time in FixedUpdate steps, shown divided by 60.
    /// </summary>
    private int pTimeMission;

    /// <summary>
    /// Counts FixedUpdate steps between warning beeps in the last stretch of the clock.
    /// </summary>
    private int ptimer;

    private Vector3 endPosition;

    public GameObject Compass3d;

    /// <summary>
    /// World point the compass turns to face each FixedUpdate, set through changeTargetCompass.
    /// </summary>
    private Vector3 pTargTransf;

    /// <summary>
    /// Parent whose direct children are the checkpoint objects, indexed by mission number in
    /// other_Check_Hide.
    /// </summary>
    public GameObject All_Check_Mishen_Obj;

    /// <summary>
    /// Coroutine: shows the final message, broadcasts SetScore, waits five seconds, then calls
    /// ExitMission and LoadLevel(0) in that order.
    /// </summary>
    public virtual IEnumerator GameOver()
    {
        if (enabled)
        {
            pStartMiss = false;
            GUI_Beckgr.enabled = true;
            GUI_Title.enabled = true;
            // Color is a struct, so the copy is edited and then assigned back to the material;
            // changing the copy alone would leave the title unchanged.
            Color titleColor = GUI_Title.material.color;
            titleColor.r = 1.0f;
            titleColor.g = 1.0f;
            titleColor.b = 1.0f;
            GUI_Title.material.color = titleColor;
            GUI_Title.text = "Congratulations!";
            GUI_Text.enabled = true;
            GUI_Text.text = "You completed all FREE missions!";
            GUI_Text.animation.Play();
            audio.PlayOneShot(FinishSound, 1f);
            // Plain BroadcastMessage with no options reaches this object and its children and logs
            // an error if no component handles the message.
            BroadcastMessage("SetScore");
            yield return new WaitForSeconds(5);
            ExitMission();
            Application.LoadLevel(0);
            yield break;
        }
    }

    public virtual void RotateDrone(Quaternion rotate)
    {
        if (enabled)
        {
            BroadcastMessage("ToRotationDrone", rotate);
        }
    }

    public virtual void setTimeMission(int setTime)
    {
        if (enabled)
        {
            // Both counters get the same value, e.g. setTime 1800 makes the first display read
            // "Time: 30" and a timeout resets to 1800.
            pTimeMission = setTime;
            pTime = pTimeMission;
        }
    }

    public virtual void Start()
    {
        // Disabling here turns every guarded method into a no-op; resetting timeScale to 1 clears
        // a freeze that FieldMission may have left.
        enabled = false;
        Compass3d.SetActiveRecursively(false);
        GUI_Beckgr.enabled = false;
        GUI_Title.enabled = false;
        GUI_Text.enabled = false;
        GUI_Button_TryAgain.SetActiveRecursively(false);
        GUI_Button_TryAgain_Text.enabled = false;
        Time.timeScale = 1.0f;
    }

    public virtual void other_Check_Hide(int CurrentMission)
    {
        if (enabled)
        {
            // The child at index CurrentMission gets ActivePickUpMission(true) and every other
            // child gets Check_Hide; e.g. with 4 children and CurrentMission 2, children 0, 1 and
            // 3 hide. An index outside the range hides all of them.
            for (int i = 0; i < All_Check_Mishen_Obj.transform.childCount; i++)
            {
                if (i == CurrentMission)
                {
                    All_Check_Mishen_Obj.transform.GetChild(i).gameObject.BroadcastMessage("ActivePickUpMission", true, SendMessageOptions.DontRequireReceiver);
                }
                else
                {
                    All_Check_Mishen_Obj.transform.GetChild(i).gameObject.BroadcastMessage("Check_Hide", SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    public virtual void all_Check_StandBy()
    {
        if (enabled)
        {
            for (int i = 0; i < All_Check_Mishen_Obj.transform.childCount; i++)
            {
                // Sends every checkpoint child back to its level state and turns off its pickup.
                All_Check_Mishen_Obj.transform.GetChild(i).gameObject.BroadcastMessage("SetActiveLevel", SendMessageOptions.DontRequireReceiver);
                All_Check_Mishen_Obj.transform.GetChild(i).gameObject.BroadcastMessage("ActivePickUpMission", false, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public virtual IEnumerator StartMission(Vector3 position)
    {
        if (enabled)
        {
            // Both branches run the same steps, so isFree does not change this sequence.
            if (isFree)
            {
                // Control is switched off before the drone is moved to the start, so it cannot fly
                // during the countdown.
                BroadcastMessage("ChangeActive", false);
                BroadcastMessage("ToStartposition", position);
                BroadcastMessage("ChangeSpeedRazryadBattary", 0.01f);
                GUI_Beckgr.enabled = true;
                GUI_Title.enabled = true;
                Color titleColor = GUI_Title.material.color;
                titleColor.r = 1.0f;
                titleColor.g = 1.0f;
                titleColor.b = 1.0f;
                GUI_Title.material.color = titleColor;
                GUI_Title.text = "Time Race";
                GUI_Text.enabled = true;
                GUI_Text.text = "Start in 3 seconds";
                GUI_Text.animation.Play();
                audio.PlayOneShot(CountSound, 1f);
                // WaitForSeconds follows Time.timeScale, so this countdown needs timeScale at 1,
                // which Start and ExitMission restore.
                yield return new WaitForSeconds(1);
                GUI_Text.text = "Start in 2 seconds";
                GUI_Text.animation.Play();
                audio.PlayOneShot(CountSound, 1f);
                yield return new WaitForSeconds(1);
                GUI_Text.text = "Start in 1 seconds";
                GUI_Text.animation.Play();
                audio.PlayOneShot(CountSound, 1f);
                yield return new WaitForSeconds(1);
                GUI_Beckgr.enabled = false;
                GUI_Text.text = "Start!";
                // Control returns at "Start!", but the clock starts only after the 0.5 second wait
                // below.
                BroadcastMessage("ChangeActive", true);
                titleColor = GUI_Title.material.color;
                titleColor.r = 0;
                titleColor.g = 1.0f;
                titleColor.b = 0;
                GUI_Title.material.color = titleColor;
                audio.PlayOneShot(StartSound, 1.5f);
                GUI_Text.animation.Play();
                yield return new WaitForSeconds(0.5f);
                // From this point FixedUpdate begins decrementing pTimeMission.
                pStartMiss = true;
                GUI_Text.enabled = false;
                GUI_Beckgr.enabled = false;
                GUI_Button_TryAgain.SetActiveRecursively(false);
                GUI_Button_TryAgain_Text.enabled = false;
                Compass3d.SetActiveRecursively(true);
                yield break;
            }
            else
            {
                BroadcastMessage("ChangeActive", false);
                BroadcastMessage("ToStartposition", position);
                BroadcastMessage("ChangeSpeedRazryadBattary", 0.01f);
                GUI_Beckgr.enabled = true;
                GUI_Title.enabled = true;
                Color titleColor = GUI_Title.material.color;
                titleColor.r = 1.0f;
                titleColor.g = 1.0f;
                titleColor.b = 1.0f;
                GUI_Title.material.color = titleColor;
                GUI_Title.text = "Time Race";
                GUI_Text.enabled = true;
                GUI_Text.text = "Start in 3 seconds";
                GUI_Text.animation.Play();
                audio.PlayOneShot(CountSound, 1f);
                yield return new WaitForSeconds(1);
                GUI_Text.text = "Start in 2 seconds";
                GUI_Text.animation.Play();
                audio.PlayOneShot(CountSound, 1f);
                yield return new WaitForSeconds(1);
                GUI_Text.text = "Start in 1 seconds";
                GUI_Text.animation.Play();
                audio.PlayOneShot(CountSound, 1f);
                yield return new WaitForSeconds(1);
                GUI_Beckgr.enabled = false;
                GUI_Text.text = "Start!";
                BroadcastMessage("ChangeActive", true);
                titleColor = GUI_Title.material.color;
                titleColor.r = 0;
                titleColor.g = 1.0f;
                titleColor.b = 0;
                GUI_Title.material.color = titleColor;
                audio.PlayOneShot(StartSound, 1.5f);
                GUI_Text.animation.Play();
                yield return new WaitForSeconds(0.5f);
                pStartMiss = true;
                GUI_Text.enabled = false;
                GUI_Beckgr.enabled = false;
                GUI_Button_TryAgain.SetActiveRecursively(false);
                GUI_Button_TryAgain_Text.enabled = false;
                Compass3d.SetActiveRecursively(true);
                yield break;
            }
        }
    }

    public virtual void setEndPosition(Vector3 position)
    {
        if (enabled)
        {
            endPosition = position;
        }
    }

    public virtual IEnumerator EndMission()
    {
        if (enabled)
        {
            pStartMiss = false;
            // The cast requires an FPSPlayerDrone on this same object; the score it holds is read
            // here.
            FPSPlayerDrone player = (FPSPlayerDrone)gameObject.GetComponent(typeof(FPSPlayerDrone));
            BroadcastMessage("ChangeActive", false);
            player.rigidbody.Sleep();
            BroadcastMessage("ChangeSpeedRazryadBattary", 0.01f);
            GUI_Beckgr.enabled = true;
            GUI_Title.enabled = true;
            GUI_Title.text = "Congratulations!";
            GUI_Text.enabled = true;
            // The score is shown before SetScore is broadcast and before currentScore is zeroed.
            GUI_Text.text = "Mission is done! " + "Score Win: " + player.currentScore;
            GUI_Text.animation.Play();
            Color titleColor = GUI_Title.material.color;
            titleColor.r = 1.0f;
            titleColor.g = 1.0f;
            titleColor.b = 1.0f;
            GUI_Title.material.color = titleColor;
            audio.PlayOneShot(FinishSound, 0.5f);
            BroadcastMessage("SetScore");
            player.currentScore = 0;
            yield return new WaitForSeconds(5);
            // Called after the five second pause, so the result stays on screen until the level
            // reloads.
            ExitMission();
            yield break;
        }
    }

    public virtual void ExitMission()
    {
        if (enabled)
        {
            Compass3d.SetActiveRecursively(false);
            // Runs before enabled is set false because all_Check_StandBy is itself guarded by
            // enabled.
            all_Check_StandBy();
            pStartMiss = false;
            Time.timeScale = 1.0f;
            BroadcastMessage("ChangeActive", true);
            GUI_Text.enabled = false;
            GUI_Title.enabled = false;
            GUI_Beckgr.enabled = false;
            GUI_Button_TryAgain.SetActiveRecursively(false);
            GUI_Button_TryAgain_Text.enabled = false;
            FPSPlayerDrone player = (FPSPlayerDrone)gameObject.GetComponent(typeof(FPSPlayerDrone));
            // PlayerPrefs.GetInt returns 0 when "MyScore" has never been saved.
            player.pMyScore = PlayerPrefs.GetInt("MyScore");
            player.BroadcastMessage("AplyGuiScore", 0);
            // After this line every guarded method is ignored until the component is enabled
            // again.
            enabled = false;
            Application.LoadLevel(1);
        }
    }

    public virtual IEnumerator FieldMission(string text)
    {
        if (enabled)
        {
            pStartMiss = false;
            BroadcastMessage("ChangeActive", false);
            // Puts this object's rigidbody to sleep so the drone stops moving under the failure
            // panel.
            rigidbody.Sleep();
            BroadcastMessage("ChangeSpeedRazryadBattary", 0.01f);
            GUI_Beckgr.enabled = true;
            GUI_Title.enabled = true;
            GUI_Title.text = "Mission Failed";
            GUI_Text.enabled = true;
            GUI_Text.text = text;
            GUI_Text.animation.Play();
            // Shows the retry button with the label "Continue".
            GUI_Button_TryAgain.SetActiveRecursively(true);
            GUI_Button_TryAgain_Text.enabled = true;
            GUI_Button_TryAgain_Text.text = "Continue";
            // Uses scaled time, so it must run before timeScale drops to 0; a scaled wait after
            // that would never finish.
            yield return new WaitForSeconds(0.5f);
            // Stops physics and every scaled wait; only Start or ExitMission set the time scale
            // back to 1.
            Time.timeScale = 0;
            yield break;
        }
    }

    public virtual void changeTargetCompass(Vector3 transform)
    {
        if (enabled)
        {
            pTargTransf = transform;
        }
    }

    public virtual void FixedUpdate()
    {
        if (enabled)
        {
            if (pStartMiss)
            {
                // The compass only turns while its object is active, which StartMission sets after
                // the countdown.
                if (Compass3d.active)
                    Compass3d.transform.LookAt(pTargTransf);
                pTimeMission--;
                // Integer division: 719 steps left shows "Time: 11".
                GUI_Title.text = "Time: " + (pTimeMission / 60);
                // True once fewer than 720 steps are left, the point where the displayed value
                // drops below 12.
                if (pTimeMission/60<12)
                {
                    if (!GUI_Title.animation.isPlaying)
                    {
                        GUI_Title.animation.Play();
                    }
                    ptimer++;
                    // The beep plays each time the counter passes 60, that is once every 61 steps,
                    // and the title turns red until something resets its color.
                    if (ptimer>60)
                    {
                        ptimer = 0;
                        audio.PlayOneShot(CountSound, 0.5f);
                        Color titleColor = GUI_Title.material.color;
                        titleColor.r = 1.0f;
                        titleColor.g = 0;
                        titleColor.b = 0;
                        GUI_Title.material.color = titleColor;
                    }
                }
                // True when fewer than 60 steps remain, shown as "Time: 0". StartCoroutine runs
                // FieldMission up to its first yield at once, so pStartMiss is already false and
                // the next step does not fire this again.
                if (pTimeMission/60<1)
                {
                    pTimeMission = pTime;
                    StartCoroutine(FieldMission("Time is up!"));
                    // Sets the title back to white after the red warning color.
                    Color titleColor = GUI_Title.material.color;
                    titleColor.r = 1.0f;
                    titleColor.g = 1.0f;
                    titleColor.b = 1.0f;
                    GUI_Title.material.color = titleColor;
                }
            }
        }
    }
}
