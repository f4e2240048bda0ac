/*
 * Plays a digit string from local string variable 0 as a timed keypad sequence during a cutscene,
 * and also sounds single keys when the player presses them. PlaySequence resets the shared index
 * and last-lit key, then starts a coroutine that steps through the digits. Each digit lights its
 * key sprite, plays its sound and runs its dialog. PlayKey starts its own timer that ends the
 * dialog.
 */
using AC;
using UnityEngine;
using System.Collections;

public class PlayKeypadSequence : MonoBehaviour {
    public GameObject[] keyObjs;
    public AudioClip[] keySounds;
    public Sound sfxManager;

    public ActionListAsset[] dialogs;
    public ActionListAsset noKeyActionList;

    int cnt;
    /// <summary>
    /// -1 means no key sprite is lit yet, so there is nothing to hide.
    /// </summary>
    int previousKey = -1;
    /// <summary>
    /// Counts player key presses, so each EndDialog timer can tell whether a newer press came after
    /// it.
    /// </summary>
    int presses;

    bool runningSequence;

    public void PlaySequence () {
        Debug.Log("Playing Key Sequence");
        previousKey = -1;
        cnt = 0;
        StartCoroutine(PlaySeq_Coroutine());
    }

    private IEnumerator PlaySeq_Coroutine (){
        Debug.Log("Running Coroutine"); 
        LocalVariables.SetBooleanValue(3, true);
        runningSequence = true;
        string keyString = LocalVariables.GetStringValue(0);
        bool delaying = false;
        KickStarter.stateHandler.StartCutscene();

        // Each pass alternates: one step plays a digit and waits 1s, the next hides that key and
        // waits 0.2s.
        while (runningSequence) {
            if (previousKey != -1) {
                keyObjs[previousKey].GetComponent <SpriteRenderer>().enabled = false;
            }

            if (delaying) {
                yield return new WaitForSeconds(0.2f);
                delaying = false;
            }

            else {
                // An empty string ends the cutscene at once and goes straight to noKeyActionList.
                if (cnt >= keyString.Length) {
                    Debug.Log("Sequence Done");
                    runningSequence = false;
                    LocalVariables.SetBooleanValue(3,false);
                    KickStarter.stateHandler.EndCutscene();
                    AdvGame.RunActionListAsset(noKeyActionList);
                    break;
                }

                string character = keyString[cnt].ToString();
                // Each character must be a digit below the length of keyObjs, keySounds and
                // dialogs; "305" plays keys 3, 0, then 5.
                int key = int.Parse(character);
                // Only the sprite depends on integer variable 1; the sound and dialog play either
                // way.
                if (LocalVariables.GetIntegerValue(1) < 2) {
                    keyObjs[key].GetComponent <SpriteRenderer>().enabled = true;
                }
                sfxManager.Play(keySounds[key]);
                AdvGame.RunActionListAsset(dialogs[key]);
                previousKey = key;
                cnt++;
                Debug.Log(key);
                delaying = true;
                yield return new WaitForSeconds(1.0f);
            }
        }
    }

    public void PlayKey (int key) {
        presses++;
        sfxManager.Play(keySounds[key]);
        AdvGame.RunActionListAsset(dialogs[key]);
        // Passes the press count at this moment for EndDialog to compare against.
        StartCoroutine(EndDialog(1.5f, presses));
    }

    private IEnumerator EndDialog (float secs, int press) {
        yield return new WaitForSeconds(secs);
        // Only the latest press may end dialog, so an earlier press's timer cannot cut off a newer
        // press's line.
        if (presses == press) {
            KickStarter.dialog.KillDialog();
        }
    }
}
