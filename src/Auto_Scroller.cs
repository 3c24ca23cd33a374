/*
 * Sweeps a ScrollRect on the same object from one end to the other and back whenever the object is
 * enabled, on the vertical or horizontal axis. OnEnable starts the forward sweep and Scroll_Back
 * together. The forward sweep runs from 0.5 s to about 2.0 s, and the return sweep begins after
 * Scroll_Back's 1.5 s wait plus its own 0.5 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Auto_Scroller : MonoBehaviour
{
    /// <summary>
    /// Chooses the axis that both sweeps drive; false moves horizontalNormalizedPosition instead.
    /// </summary>
    public bool IsVerticle;

    private void OnEnable()
    {
        // Runs on every enable: the forward sweep, then the return sweep.
        StartCoroutine(AutoScroll(gameObject.GetComponent<ScrollRect>(), 0, 1, 1.5f));
        StartCoroutine(Scroll_Back());
    }

    IEnumerator Scroll_Back()
    {      
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(AutoScrollBack(gameObject.GetComponent<ScrollRect>(), 1, 0, 1.5f));

    }
    IEnumerator AutoScroll(ScrollRect scrollrect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);

        float t = 0.0f;
        while (t < 1.0f)
        {
            // t grows by frame time over duration, so with 1.5 s at 60 fps each step adds about
            // 0.011; Lerp clamps any overshoot past 1 on the last step.
            t += Time.deltaTime / duration;
            if (IsVerticle)
            {
                scrollrect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            }
            else
            {
                scrollrect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            }
            yield return null;
        }
    }

    IEnumerator AutoScrollBack(ScrollRect scrollrect, float startPosition, float endPosition, float duration)
    {
        yield return new WaitForSeconds(0.5f);

        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime / duration;
            if (IsVerticle)
            {
                scrollrect.verticalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            }
            else
            {
                scrollrect.horizontalNormalizedPosition = Mathf.Lerp(startPosition, endPosition, t);
            }
            yield return null;
        }
    }
}
