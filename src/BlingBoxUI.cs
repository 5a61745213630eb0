/*
 * Shows the state of a delivery box on its button. UpdateUI switches off every badge, stops the
 * animations, and then turns on the set for the box's state, while a once-a-second timer keeps the
 * countdown text current. Wiggle and Bounce build looping DOTween sequences on first use and
 * destroy them when stopped. Hide clears the delivery time. StopDeliveryTime cancels the timer,
 * and it also runs when the GameManager play event fires while this component is enabled.
 */
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;

public class BlingBoxUI : MonoBehaviour
{
    public GameObject lockIcon;
    public GameObject unlockBanner;
    public Text timeText;
    public GameObject ffBanner;
    public GameObject arrowIcon;
    public GameObject openBanner;
    public GameObject boxImage;
    public GameObject bgImage;
    public Button boxButton;

    /// <summary>
    /// Null means there is no countdown, and UpdateDeliveryTime returns early while it is unset.
    /// </summary>
    DateTime? deliveredAt;
    Sequence wiggleSequence;
    Sequence bounceSequence;

    public void Hide()
    {
        // With deliveredAt cleared, any timer tick that still fires leaves the text unchanged.
        deliveredAt = null;
        boxImage.SetActive(false);
        lockIcon.SetActive(false);
        unlockBanner.SetActive(false);
        timeText.gameObject.SetActive(false);
        ffBanner.SetActive(false);
        arrowIcon.SetActive(false);
        openBanner.SetActive(false);
    }

    /// <summary>
    /// Runs once a second through InvokeRepeating. For example, 1h 5m 30s left shows as "1h 5m",
    /// and 4m 20s left shows as "4m 20s". A day or more counts in the hours, so 25h left shows as
    /// "25h 0m".
    /// </summary>
    void UpdateDeliveryTime()
    {
        if (!deliveredAt.HasValue)
            return;

        var time = deliveredAt.Value - DateTime.UtcNow;
        if (time.TotalHours >= 1)
            timeText.text = (int)time.TotalHours + "h " + time.Minutes + "m";
        else
            timeText.text = time.Minutes + "m " + time.Seconds + "s";
    }

    public void StopDeliveryTime()
    {
        CancelInvoke();
    }

    public void UpdateUI(BlingBox box)
    {
        deliveredAt = box.deliveredAt;
        // Below an hour this first text shows minutes only. The timer started next runs at once
        // with zero delay and switches the text to minutes and seconds.
        var time = deliveredAt.GetValueOrDefault() - DateTime.UtcNow;
        if (time.TotalHours >= 1)
            timeText.text = (int)time.TotalHours + "h " + time.Minutes + "m";
        else
            timeText.text = time.Minutes + "m";
        InvokeRepeating("UpdateDeliveryTime", 0, 1);

        // Every element is switched off and both animations are stopped first, so only the state
        // switch below decides what shows.
        boxImage.SetActive(true);
        lockIcon.SetActive(false);
        unlockBanner.SetActive(false);
        timeText.gameObject.SetActive(false);
        ffBanner.SetActive(false);
        arrowIcon.SetActive(false);
        openBanner.SetActive(false);

        Wiggle(false);
        Bounce(false);

        // Any state not listed leaves only the box image visible.
        switch (box.state) {
            case BlingBox.States.Ready:
                lockIcon.SetActive(true);
                unlockBanner.SetActive(true);
                Wiggle(true);
                Bounce(true);
                break;

            case BlingBox.States.Sending:
                timeText.gameObject.SetActive(true);
                ffBanner.SetActive(true);
                break;

            case BlingBox.States.Sent:
            case BlingBox.States.Opened:
                Wiggle(true);
                Bounce(true);
                arrowIcon.SetActive(true);
                openBanner.SetActive(true);
                break;
        }
    }

    void Wiggle(bool isWiggling)
    {
        if (isWiggling)
        {
            if (wiggleSequence == null)
            {
                wiggleSequence = DOTween.Sequence();
                boxImage.transform.localEulerAngles = Vector3.zero;
                // One cycle rotates to 15 degrees over 0.5 s, then swings to -15, 5, -5 and back
                // to 0 over 0.15, 0.1, 0.1 and 0.1 s, 0.95 s in all. SetLoops(-1) repeats it
                // without end, after a random delay of 0.5 to 1 s.
                wiggleSequence
                    .Append(boxImage.transform.DOLocalRotate(new Vector3(0, 0,  15), 0.50f))
                    .Append(boxImage.transform.DOLocalRotate(new Vector3(0, 0, -15), 0.15f))
                    .Append(boxImage.transform.DOLocalRotate(new Vector3(0, 0,   5), 0.10f))
                    .Append(boxImage.transform.DOLocalRotate(new Vector3(0, 0,  -5), 0.10f))
                    .Append(boxImage.transform.DOLocalRotate(new Vector3(0, 0,   0), 0.10f))
                    .SetDelay(UnityEngine.Random.Range(0.5f, 1))
                    .SetLoops(-1);
            }
            else
                wiggleSequence.Play();
        }
        else
        {
            if (wiggleSequence != null)
            {
                // The sequence is killed and nulled, so the next Wiggle(true) builds a fresh one
                // from zero rotation.
                wiggleSequence.Complete();
                wiggleSequence.Kill();
                wiggleSequence = null;
            }
            boxImage.transform.localEulerAngles = Vector3.zero;
        }
    }

    void Bounce(bool isBouncing)
    {
        if (isBouncing)
        {
            if (bounceSequence == null)
            {
                bounceSequence = DOTween.Sequence();
               arrowIcon.transform.localPosition = new Vector3(0, 70, 0);
                // Moves the arrow from y 70 up to 85 in 0.25 s and back in 0.25 s, a half-second
                // bounce that repeats without end.
                bounceSequence.Append(arrowIcon.transform.DOLocalMoveY(85, 0.25f))
                    .Append(arrowIcon.transform.DOLocalMoveY(70, 0.25f))
                    .SetLoops(-1);
            }
            else
                bounceSequence.Play();
        }
        else
        {
            if (bounceSequence != null)
            {
                bounceSequence.Complete();
                bounceSequence.Kill();
                bounceSequence = null;
            }
            arrowIcon.transform.localPosition = new Vector3(0, 70, 0);
        }
    }

    void OnEnable()
    {
        GameManager.onPlay += StopDeliveryTime;
    }

    void OnDisable()
    {
        GameManager.onPlay -= StopDeliveryTime;
    }
}
