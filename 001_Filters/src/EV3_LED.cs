/*
 * Drives an on-screen LED's material colour from an EV3_LED binder variable. While the emulator is
 * stopped or in error, Update forces code 10. On entering Running it starts DefaultFlash once,
 * which after 0.1 s turns a lingering 10 into 7. The code read back then picks a steady colour (0
 * to 3 and 10), a flash (4 to 6) or a double pulse (7 to 9). The flashFactor and pulseFactor flags
 * keep one such coroutine alive at a time, and each coroutine clears its flag at the end, so
 * Update restarts it while the code persists.
 */
using System.Collections;
using UnityEngine;


public class EV3_LED : MonoBehaviour
{
    int index = 1;
    int colorType = 1;
    Color orange = new Color(1.0f, 0.501f, 0, 1);

    bool startedRunning = false;
    bool pulseFactor = false;
    bool flashFactor = false;
    int varNum;

    internal BinderData.Variable value;

    //Changes target LED
    public MeshRenderer ledRenderer;

    void Awake()
    {
        colorType = 1;
        // Awake builds the variable on channel varNum, which is left at its default 0 here, and
        // writes the starting code 1.
        value = new BinderData.Variable(TBinderVariableKey.EV3_LED, varNum);
        value[index].Value = 1;
    }

    void Update()
    {
        // A fresh variable on channel 0 is made every frame, and all reads and writes below go
        // through it.
        value = new BinderData.Variable(TBinderVariableKey.EV3_LED, 0);

        if (BinderData.EmulatorState == TEmulatorState.Stopped)
        {
            value[index].Value = 10;
            // Clearing startedRunning lets the next switch to Running start DefaultFlash again.
            startedRunning = false;
        }

        if (BinderData.EmulatorState == TEmulatorState.Error)
        {
            value[index].Value = 10;
            startedRunning = false;
        }

        if (startedRunning == false && BinderData.EmulatorState == TEmulatorState.Running)
        {
            StartCoroutine(DefaultFlash());
            startedRunning = true;
        }

        colorType = value[index].Value;
        switch (colorType)
        {
            case 0:
                ledRenderer.materials[0].color = Color.grey;
                break;
            case 1:
                ledRenderer.materials[0].color = Color.green;
                break;
            case 2:
                ledRenderer.materials[0].color = Color.red;
                break;
            case 3:
                ledRenderer.materials[0].color = orange;
                break;
            case 4:
                // A flash cycle lasts 0.6 s, 0.3 s lit then 0.3 s grey, and it repeats while the
                // code stays at 4.
                if (flashFactor == false)
                {
                    StartCoroutine(FlashColor(Color.green));

                }
                flashFactor = true;
                break;
            case 5:
                if (flashFactor == false)
                {
                    StartCoroutine(FlashColor(Color.red));
                }
                flashFactor = true;
                break;
            case 6:
                if (flashFactor == false)
                {
                    StartCoroutine(FlashColor(orange));
                }
                flashFactor = true;
                break;
            case 7:
                // A pulse cycle is lit 0.1 s, grey 0.05 s, lit 0.1 s, then grey 0.5 s, 0.75 s in
                // all.
                if (pulseFactor == false)
                {
                    StartCoroutine(PulseColor(Color.green));

                }
                pulseFactor = true;
                break;
            case 8:
                if (pulseFactor == false)
                {
                    StartCoroutine(PulseColor(Color.red));

                }
                pulseFactor = true;
                break;
            case 9:
                if (pulseFactor == false)
                {
                    StartCoroutine(PulseColor(orange));

                }
                pulseFactor = true;
                break;
            case 10:
                ledRenderer.materials[0].color = Color.green;
                break;
        }
    }

    private IEnumerator FlashColor(Color color) //flash from public color to off
    {
        ledRenderer.materials[0].color = color;
        yield return new WaitForSeconds(0.3f);
        ledRenderer.materials[0].color = Color.grey;
        yield return new WaitForSeconds(0.3f);
        flashFactor = false;
    }

    private IEnumerator PulseColor(Color color)
    {
        ledRenderer.materials[0].color = color;
        yield return new WaitForSeconds(0.1f);
        ledRenderer.materials[0].color = Color.grey;
        yield return new WaitForSeconds(0.05f);
        ledRenderer.materials[0].color = color;
        yield return new WaitForSeconds(0.1f);
        ledRenderer.materials[0].color = Color.grey;
        yield return new WaitForSeconds(0.5f);
        pulseFactor = false;
    }

    private IEnumerator DefaultFlash()
    {
        yield return new WaitForSeconds(0.1f);
        // Only a code still at 10, meaning nothing else wrote it during the wait, becomes 7, the
        // green pulse.
        if (value[index].Value == 10)
        {
            value[index].Value = 7;
        }

    }
}
