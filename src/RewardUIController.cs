/*
 * Drives the bling box reward panel. It draws checkmark progress and the box slots, and it runs
 * each box through unlocking, the delivery countdown, opening, an optional reopen and accepting. A
 * slot click (ClickBox) or a GameManager event sets currentBox and spawns its animated prefab, and
 * the box's state then picks which group rewardPanel shows. Open and Reopen start StartBoxBlast,
 * which chains into ShowReward and ShowAccept to list the rewards. Accept and the panel handlers
 * tear the panel down. currentBox, currentAnimBox, boxIndex and skipAnimation are shared by all
 * these steps, so a box must be selected and InstantiateBox run before any animation call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RewardUIController : MonoBehaviour 
{		
	/// <summary>
	/// Slot index from the last click; Unlock and InstantOpen pass it back to ClickBox to redisplay
	/// the same slot.
	/// </summary>
	int boxIndex;
	/// <summary>
	/// Box the panel acts on; most public actions return early when it is null.
	/// </summary>
	BlingBox currentBox;
	/// <summary>
	/// Animated instance under boxRoot, replaced by InstantiateBox and destroyed by ClearAnimBox.
	/// </summary>
	BlingBoxAnimUI currentAnimBox;
	/// <summary>
	/// Set by Skip and read by the burst loop in StartBoxBlast to stop spawning further blings.
	/// </summary>
	bool skipAnimation;

	/// <summary>
	/// Slot widgets indexed like model.blingBoxes; UpdateUI reads maxBlingBoxes entries.
	/// </summary>
	public BlingBoxUI[] box;
    public Panel rewardPanel;
	public GameObject unlockGroup;
	public GameObject deliveryGroup;
	public GameObject openStartGroup;
	public GameObject openViewGroup;
	public GameObject openAcceptGroup;
    public GameObject videoButton;
	public GameObject instantButton;
	public Text deliveryTimeLeft;
	public Text instantOpenGems;
    public GameObject changeButton;
    /// <summary>
    /// Needs at least RewardModel.maxCheckmarks entries, since UpdateCheckmarks indexes every one.
    /// </summary>
    public GameObject[] checkmarks;
    public GameObject rewardBox;
	public GameObject boxPrefabRegular;
	public GameObject boxPrefabBig;
	public GameObject boxPrefabBigazz;
	public GameObject rewardPrefab;
	public GameObject burstPrefab;

	public GameObject burstRoot;
	public GameObject boxRoot;
	public GameObject rewardRoot;


    /// <summary>
    /// UTC moment the countdown runs toward; null turns UpdateDeliveryTime into a no-op.
    /// </summary>
    DateTime? deliveredAt;
    /// <summary>
    /// Called by name through InvokeRepeating, so renaming it breaks the string in ClickBox. With
    /// 45m 30s left, the text reads "45m 30s".
    /// </summary>
    void UpdateDeliveryTime()
    {
        if (deliveredAt == null) return;
        // The countdown stops at zero once deliveredAt has passed.
        TimeSpan timeLeft = deliveredAt.Value - DateTime.UtcNow;
        if (timeLeft < TimeSpan.Zero)
            timeLeft = TimeSpan.Zero;

        // Days count in the hours, so a 1d 2h wait reads "26h 0m 0s".
        if (timeLeft.TotalHours >= 1)
        {
            deliveryTimeLeft.text = (int)timeLeft.TotalHours + "h " + timeLeft.Minutes + "m " + timeLeft.Seconds + "s";
        }
        else
        {
            deliveryTimeLeft.text = timeLeft.Minutes + "m " + timeLeft.Seconds + "s";
        }
    }

    /// <summary>
    /// CancelInvoke stops every pending Invoke on this component, which here is the countdown.
    /// </summary>
    public void StopDeliveryTime()
    {
        CancelInvoke();
    }

    /// <summary>
    /// A just-earned mark starts hidden and pops in later. Example: numCheckMarks 2 with
    /// didEarnCheckMark shows index 0 at once and animates index 1 in; without it, indices 0 and 1
    /// both show at once.
    /// </summary>
    public void UpdateCheckmarks()
    {
        for (int ii = 0; ii < RewardModel.maxCheckmarks; ++ii)
        {
            if (RewardController.didEarnCheckMark)
            {

                if (ii < RewardController.numCheckMarks - 1)
                {
                    checkmarks[ii].SetActive(true);
                }
                else
                {
                    checkmarks[ii].SetActive(false);
                }
            }
            else
            {
                if (ii < RewardController.numCheckMarks)
                {
                    checkmarks[ii].SetActive(true);
                }
                else
                {
                    checkmarks[ii].SetActive(false);
                }
            }
        }

        if (RewardController.didEarnCheckMark)
        {
            float scaleModifier = 0.8f;
            // numCheckMarks is at least 1 whenever a mark was earned, or this index would be -1.
            GameObject checkObject = checkmarks[RewardController.numCheckMarks - 1];
            Vector3 scale = checkObject.transform.localScale;

            Sequence seq = DOTween.Sequence();
            seq.AppendCallback(() => checkObject.SetActive(true));
            // Snaps to 80% size almost instantly, then bounces back to the stored x scale, applied
            // to all axes.
            seq.Append(checkObject.transform.DOScale(scaleModifier * scale.x, 0.01f));
            seq.Append(checkObject.transform.DOScale(scale.x, 0.4f).SetEase(Ease.OutBounce));
            // The 2 s interval goes before the callback, so the checkmark also appears only after
            // the wait.
            seq.PrependInterval(2f);
        }

        // A full row asks ProcessReward to grant a box; false shows the no-free-slot alert.
        if (RewardController.numCheckMarks == RewardModel.maxCheckmarks)
        {
            if (RewardController.ProcessReward() == true)
            {
                float scaleModifier = 0.8f;
                Vector3 scale = rewardBox.transform.localScale;

                Sequence seq = DOTween.Sequence();
                seq.Append(rewardBox.transform.DOScale(scaleModifier * scale.x, 0.01f));
                seq.Append(rewardBox.transform.DOScale(scale.x, 0.4f).SetEase(Ease.OutBounce));
                seq.PrependInterval(2.5f);
            }
            else
            {
                new PaperPlaneTools.Alert("Sorry", "You don't have any open bling box spaces. Unlock and Open one of your bling boxes first!").
                SetPositiveButton("Ok", () => { }).
                Show();
            }
        }
    }
    
    /// <summary>
    /// Also stops the countdown; each slot is drawn from its model entry or hidden when empty.
    /// </summary>
    public void UpdateUI()
    {
        CancelInvoke();

        for (int ii = 0; ii < RewardModel.maxBlingBoxes; ++ii)
        {
            if (RewardController.model.blingBoxes[ii] != null)
            {
                box[ii].UpdateUI(RewardController.model.blingBoxes[ii]);
            }
            else
            {
                box[ii].Hide();
            }
        }
    }
	
	/// <summary>
	/// An out-of-range index is treated like an empty slot. Ready boxes show the unlock prompt when
	/// canOpenBox allows, otherwise the delivery group with only the gem button. Sending adds the
	/// timer and video button. Sent shows the start button.
	/// </summary>
	public void ClickBox(int clickIndex)
	{
        boxIndex = clickIndex;

		if (boxIndex >= 0 && boxIndex < box.Length) {
			currentBox = RewardController.model.blingBoxes [boxIndex];
		} else {
			currentBox = null;
		}

        if (currentBox == null)
        {
            new PaperPlaneTools.Alert(string.Empty, "Earn a bling box by playing and reaching the #1 spot 3 times or buy bling boxes in the shop.").
            SetPositiveButton("Ok", () => { }).
            Show();
            return;
        }
		
		InstantiateBox ();
		
		if (currentBox.state == BlingBox.States.Ready)
        {
            if (RewardController.canOpenBox == true)
            {
                unlockGroup.SetActive(true);
                currentAnimBox.Wiggle();
                rewardPanel.Show(false);
            }
            else
            {
                deliveryTimeLeft.gameObject.SetActive(false);
                videoButton.SetActive(false);
                instantButton.SetActive(true);
                instantOpenGems.text = currentBox.gemsToOpen.ToString();
                deliveryGroup.SetActive(true);
                currentAnimBox.Wiggle();
                rewardPanel.Show(false);
            }
		}
		else if (currentBox.state == BlingBox.States.Sending)
		{
            deliveryTimeLeft.gameObject.SetActive(true);
            deliveredAt = currentBox.deliveredAt;
            // First tick at 0 s fills the text at once, then it refreshes every half second.
            InvokeRepeating("UpdateDeliveryTime", 0.0f, 0.5f);
            videoButton.SetActive(true);
            instantOpenGems.text = currentBox.gemsToOpen.ToString();
            instantButton.SetActive(true);
            deliveryGroup.SetActive(true);
        	currentAnimBox.Wiggle();
            rewardPanel.Show(false);
        }
		else if (currentBox.state == BlingBox.States.Sent)
		{
			openStartGroup.SetActive(true);
			currentAnimBox.Wiggle();
            rewardPanel.Show(false);
        }
		else if (currentBox.state == BlingBox.States.Opened)
		{
            // A box already in the Opened state replays the burst straight away with no start
            // button, from its first bling.
            rewardPanel.Show(false);
            skipAnimation = false;
            StartCoroutine(StartBoxBlast());
		}

	}

	/// <summary>
	/// Destroys the previous animated box first, so only one lives under boxRoot. Big and Bigazz
	/// pick their own prefab, and any other type uses the regular one. A prefab without
	/// BlingBoxAnimUI leaves currentAnimBox null.
	/// </summary>
	void InstantiateBox()
	{
		ClearAnimBox ();

        if (currentBox == null) return;

		GameObject prefab = boxPrefabRegular;

		if (currentBox.type == BlingBox.Types.Big) {
			prefab = boxPrefabBig;
		}

        if (currentBox.type == BlingBox.Types.Bigazz)
        {
            prefab = boxPrefabBigazz;
        }

		GameObject clone = Instantiate (prefab);
		// Scale and position are reset after parenting, so the clone sits at the root's origin at
		// unit scale.
		clone.transform.SetParent (boxRoot.transform);
		clone.transform.localScale = Vector3.one;
		clone.transform.localPosition = Vector3.zero;
		BlingBoxAnimUI bb = clone.GetComponent<BlingBoxAnimUI> ();
		if (bb) {
			bb.boxType = currentBox.type;
			currentAnimBox = bb;
		}
	}

	/// <summary>
	/// Does not touch the reward list; ClearRewards handles that separately.
	/// </summary>
	public void Clear()
	{
        ClearBox();
		ClearAnimBox ();
		ClearBurst ();
    }

    void ClearBox()
    {
        if (currentBox != null)
        {
            currentBox = null;
        }
    }

	void ClearAnimBox()
	{
		if (currentAnimBox != null) {
			Destroy (currentAnimBox.gameObject);
			currentAnimBox = null;
		}
	}

	void ClearBurst()
	{
		// Children are gathered into a list first and only then destroyed.
		List<Transform> children = new List<Transform>();
		for (int i = 0;i < burstRoot.transform.childCount;++i) {
			children.Add (burstRoot.transform.GetChild(i));
		}
		foreach (Transform child in children) {
			Destroy(child.gameObject);
		}
	}

	void ClearRewards()
	{
		List<Transform> children = new List<Transform>();

		for (int i = 0;i < rewardRoot.transform.childCount;++i) {
			children.Add (rewardRoot.transform.GetChild(i));
		}

		foreach (Transform child in children) {
			Destroy(child.gameObject);
		}
    }

    /// <summary>
    /// After the model unlocks, everything is rebuilt and ClickBox(boxIndex) shows the slot's new
    /// state. The reminder prompt comes last.
    /// </summary>
    public void Unlock()
    {
        if (currentBox == null) return;

		currentBox.Unlock();

		unlockGroup.SetActive (false);
		Clear ();
		rewardPanel.Hide (false);

		Singleton<GameManager>.Instance.UpdateUI ();
		UpdateUI ();
		
		ClickBox (boxIndex);

        Singleton<ReminderManager>.Instance.ReminderPopup("Do you want to know when your bling box is ready to open?");
	}

	/// <summary>
	/// Checks gems before spending them. On success it tears the panel down the same way as Unlock
	/// and reopens the slot through ClickBox.
	/// </summary>
	public void InstantOpen()
	{
        if (currentBox == null) return;

        if (currentBox.CanOpenWithGems == false)
        {
            new PaperPlaneTools.Alert("Sorry", "You don't have enough gems to open this bling box.").
                SetPositiveButton("Ok", () => { }).
                Show();
            return;
        }

        currentBox.OpenWithGems();

		deliveryGroup.SetActive (false);
		Clear ();
		rewardPanel.Hide (false);
		Singleton<GameManager>.Instance.UpdateUI ();

		ClickBox (boxIndex);
	}

    public void PlaySkipVideo()
    {
        Singleton<AdsManager>.Instance.ShowRewardedVideo(AdVideoEventType.BoxExpedite);
    }

    /// <summary>
    /// A box that was already reopened gets the alert instead of a second video.
    /// </summary>
    public void PlayReopenVideo()
    {
        if (currentBox.didReopen == true)
        {
            new PaperPlaneTools.Alert("Sorry", "You don't have any open bling box spaces.").
                SetPositiveButton("Ok", () => { }).
                Show();
        }
        else
        {
            Singleton<AdsManager>.Instance.ShowRewardedVideo(AdVideoEventType.BoxReopen);
        }
    }

	/// <summary>
	/// Order matters: the model opens first, the start group hides, the animation resets and
	/// skipAnimation clears before the blast starts, so a previous Skip cannot cut this run short.
	/// currentAnimBox must already exist.
	/// </summary>
	public void Open()
	{
        if (currentBox == null) return;

		currentBox.Open();
		Singleton<GameManager>.Instance.UpdateUI ();
		openStartGroup.SetActive (false);
		currentAnimBox.Reset ();
		skipAnimation = false;

		StartCoroutine(StartBoxBlast());
	}

	/// <summary>
	/// Takes effect only after the current bling's pause; the reward list still follows.
	/// </summary>
	public void Skip()
	{
		skipAnimation = true;
	}

	/// <summary>
	/// Waits 1 s, opens the box, waits 1 s, pops it with the view group, then waits 0.25 s before
	/// bursting. The pause per bling is 0.35 s for regular boxes, 0.15 s for Big and 0.1 s for
	/// Bigazz, so a regular box with 5 blings bursts for 1.75 s.
	/// </summary>
	IEnumerator StartBoxBlast()
	{
		yield return new WaitForSeconds (1.0f);

		currentAnimBox.Open ();

		yield return new WaitForSeconds (1.0f);

		openViewGroup.SetActive (true);
		currentAnimBox.Pop ();

		yield return new WaitForSeconds (0.25f);

		float burstTime = 1.5f;
		float pause = 0.35f;

		if (currentBox.type == BlingBox.Types.Big) {
			pause = 0.15f;
		} else if (currentBox.type == BlingBox.Types.Bigazz) {
			pause = 0.1f;
		}

		// numberOfBlings indexes blings directly, so it must not exceed the list's length.
		for (int i = 0;i < currentBox.numberOfBlings; ++i) {
			Bling bling = currentBox.blings[i];
			GameObject blingObject = Instantiate(burstPrefab);
			BurstItemUI bItem = blingObject.GetComponent<BurstItemUI>();
			if (bItem) {
				bItem.bling = bling;
				blingObject.transform.SetParent (burstRoot.transform);
				blingObject.transform.localScale = Vector3.one * 1.25f;
				blingObject.transform.localPosition = Vector3.zero;
				RectTransform rect = blingObject.GetComponent<RectTransform>();
				if (rect) {
					// Each bling flies to a random x within ±40% of screen width at 80% of screen
					// height over 1.5 s, and is destroyed after 2.25 s.
					Vector2 endPos = new Vector2(UnityEngine.Random.Range(-0.4f*Screen.width, 0.4f*Screen.width),Screen.height * 0.8f);
					rect.DOAnchorPos(endPos, burstTime).SetEase(Ease.OutCubic);
				}
				Destroy(blingObject, burstTime * 1.5f);
			}

			yield return new WaitForSeconds(pause);
		
			// Checked after the pause, so at least one bling is spawned before Skip can end the
			// loop.
			if (skipAnimation == true) break;
		}

		StartCoroutine (ShowReward ());
	}

	IEnumerator ShowReward()
	{
		// The 1 s wait gives the last bursts time to fly before the box and view group go away.
		yield return new WaitForSeconds (1.0f);
		ClearAnimBox ();
		openViewGroup.SetActive(false);
		ShowAccept ();
	}

	void ShowAccept()
	{
		// Ascending sort plus Reverse lists the highest rarity first; because OrderBy is stable,
		// equal rarities also come out in reverse of their list order.
		IEnumerable<Bling> reversedBlings = currentBox.blings.OrderBy(x => x.type.rarity).Reverse();

		foreach (Bling bling in reversedBlings) {
			GameObject rewardClone = Instantiate (rewardPrefab);
			RewardListItem rewardItem = rewardClone.GetComponent<RewardListItem> ();
			if (rewardItem) {
				rewardItem.bling = bling;
                // The sprite comes from Resources/Bling by spriteName; a missing asset leaves the
                // sprite null.
                rewardItem.blingBG.sprite = Resources.Load("Bling/" + bling.type.spriteName, typeof(Sprite)) as Sprite;
                rewardItem.blingBG.color = ColorDataConst.ColorForType(bling.colorType);
				rewardClone.transform.SetParent(rewardRoot.transform);
				rewardClone.transform.localScale = Vector3.one;
				rewardClone.transform.localPosition = Vector3.zero;
			}
		}

        // The change button appears only while this box has not been reopened.
        if (currentBox.didReopen == true)
        {
            changeButton.SetActive(false);
        }
        else
        {
            changeButton.SetActive(true);
        }

        openAcceptGroup.SetActive (true);
	}

    /// <summary>
    /// ShowReward already destroyed the animated box, so a fresh one is spawned before the blast
    /// replays for the still-selected currentBox.
    /// </summary>
    public void Reopen()
    {
        openAcceptGroup.SetActive(false);
        ClearRewards();
        InstantiateBox();
        skipAnimation = false;

        StartCoroutine(StartBoxBlast());
    }

    public void Accept()
	{
		if (currentBox == null)
			return;

        // Only the reward list is cleared afterward, not Clear, so currentBox stays set until the
        // next selection.
        currentBox.Accept();
        Singleton<GameManager>.Instance.UpdateUI ();
        UpdateUI ();
        openAcceptGroup.SetActive (false);
        ClearRewards();
        rewardPanel.Hide(false);
    }

	/// <summary>
	/// A null box just hides the panel. Otherwise the box becomes current, its prefab spawns and
	/// Open plays it straight away.
	/// </summary>
	void OnOpenBlingBox(BlingBox blingBox)
	{
        UpdateUI();
		Clear ();

		// The delivery group is closed in case the box was opened from the countdown screen.
		if (deliveryGroup.activeSelf == true) {
			deliveryGroup.SetActive(false);
		}

		if (blingBox != null) {
			currentBox = blingBox;
			
			InstantiateBox ();

            rewardPanel.Show(false);
			Open();
		}
        else
        {
            rewardPanel.Hide(false);
        }
	}

    void OnOpenPurchasedBlingBox()
	{
		Clear ();

        // Nothing beyond Clear happens when there is no purchased box; the panel is neither shown
        // nor hidden.
        if (RewardController.purchasedBlingBox != null) { 
            currentBox = RewardController.purchasedBlingBox;

            InstantiateBox();

            rewardPanel.Show(false);
            Open();
        }
	}

    void OnReopenBlingBox()
    {
        // The model reopens first, then the same box replays through Reopen.
        currentBox.Reopen();
        Reopen();
    }

    void OnUnlockPanelHandler()
	{
		unlockGroup.SetActive (false);
		Clear ();
		rewardPanel.Hide (false);
	}

	void OnDeliveryPanelHandler()
	{
		deliveryGroup.SetActive (false);
        // The countdown is stopped so it does not keep ticking while the panel is hidden.
        StopDeliveryTime();
        Clear ();
		rewardPanel.Hide (false);
	}

	void OnOpenStartPanelHandler()
	{
		Open ();
	}

	void OnOpenAcceptPanelHandler ()
	{
		Accept ();
	}

	void OnEnable()
	{
		// Each subscription has a matching removal in OnDisable, so a disabled controller gets no
		// events and re-enabling does not add duplicates.
		GameManager.onOpenBlingBox += OnOpenBlingBox;
		GameManager.onOpenPurchasedBlingBox += OnOpenPurchasedBlingBox;
        GameManager.onReopenBlingBox += OnReopenBlingBox;

		GameManager.onBBUnlockPanel += OnUnlockPanelHandler;
		GameManager.onBBDeliveryPanel += OnDeliveryPanelHandler;
		GameManager.onBBOpenStartPanel += OnOpenStartPanelHandler;
		GameManager.onBBOpenAcceptPanel += OnOpenAcceptPanelHandler;

		// The checkmarks and slots are drawn whenever the menu that holds them shows; the
		// checkmarks first, since a third one may fill a slot.
		UpdateCheckmarks();
		UpdateUI();
    }

	void OnDisable()
	{
		GameManager.onOpenBlingBox -= OnOpenBlingBox;
        GameManager.onOpenPurchasedBlingBox -= OnOpenPurchasedBlingBox;
        GameManager.onReopenBlingBox -= OnReopenBlingBox;

        GameManager.onBBUnlockPanel -= OnUnlockPanelHandler;
		GameManager.onBBDeliveryPanel -= OnDeliveryPanelHandler;
		GameManager.onBBOpenStartPanel -= OnOpenStartPanelHandler;
		GameManager.onBBOpenAcceptPanel -= OnOpenAcceptPanelHandler;
    }
}
