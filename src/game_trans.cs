/*
 * Fades the screen with the main camera's ScreenOverlay in Multiply mode. begin raises intensity
 * from 0 by 0.04 per tick until it reaches 2, then disables the overlay. end lowers intensity from
 * 2 to 0 and then calls the callback it was given. Each fade runs on a repeating Invoke that
 * cancels itself when the fade finishes.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class game_trans : MonoBehaviour
{
    ScreenOverlay overlay;  // 增加白色 减少白色
    public delegate void endfuncDele();
    /// <summary>
    /// Callback stored by end and run when the fade-out reaches 0.
    /// </summary>
    endfuncDele endfunc;

    void Start()
    {
    }

    public void begin()
    {
        begin_overlay();
    }

    public void end(endfuncDele ef)
    {
        end_overlay(ef);
    }

    void begin_overlay()
    {
        overlay = Camera.main.gameObject.GetComponent<ScreenOverlay>();
        overlay.enabled = true;
        overlay.intensity = 0.0f;
        overlay.blendMode = ScreenOverlay.OverlayBlendMode.Multiply;

        // 2.0 / 0.04 = 50 steps, about 0.5 s at the 0.01 s interval.
        InvokeRepeating("overlayAdd", 0.01f, 0.01f);
    }

    void overlayAdd()
    {
        if (null == overlay)
        {
            return;
        }
        overlay.intensity += 0.04f;
        if(overlay.intensity >= 2.0f)
        {
            overlay.enabled = false;
            CancelInvoke("overlayAdd");
        }
    }

    void end_overlay(endfuncDele ef)
    {
        endfunc = ef;
        overlay = Camera.main.gameObject.GetComponent<ScreenOverlay>();
        if(null == overlay)
        {
            // Unlike begin_overlay, end adds a ScreenOverlay to the camera when it has none.
            overlay = Camera.main.gameObject.AddComponent<ScreenOverlay>();
        }
        overlay.enabled = true;
        overlay.intensity = 2.0f;
        overlay.blendMode = ScreenOverlay.OverlayBlendMode.Multiply;

        InvokeRepeating("overlayMinus", 0.01f, 0.01f);
    }

    void overlayMinus()
    {
        if (null == overlay)
        {
            return;
        }
        overlay.intensity -= 0.04f;
        if (overlay.intensity <= 0.0f)
        {
            // The callback runs on the tick where intensity first drops to 0 or below.
            endfunc();
            CancelInvoke("overlayMinus");
        }
    }

    void Update()
    {

    }
}
