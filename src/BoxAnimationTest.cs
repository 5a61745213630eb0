using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Test harness that spawns one bling box under root and drives its wiggle, open, pop and reset
/// animations from UI buttons.
/// </summary>
public class BoxAnimationTest : MonoBehaviour
{
	public GameObject root;

	// Configure box type test objects.
	public GameObject prefabBlingBoxRegular;
    public GameObject prefabBlingBoxBig;
    public GameObject prefabBlingBoxBigazz;

	// Logic.
	private BlingBoxAnimUI currentBox;

	// Create box of passed type with test spawn rules.
	public void Create(int boxType)
	{
		// make box
		Clear();
		// Type 1 picks the big prefab, 2 the bigazz prefab, and any other value falls back to the
		// regular one.
		GameObject prefab = prefabBlingBoxRegular;
		if(boxType == 1)
			prefab = prefabBlingBoxBig;
		else if(boxType == 2)
			prefab = prefabBlingBoxBigazz;

		GameObject newBox = GameObject.Instantiate(prefab);
		newBox.transform.SetParent(root.transform);
		newBox.transform.localScale = Vector3.one;
		newBox.transform.localPosition = Vector3.zero;

		BlingBoxAnimUI bbau = newBox.GetComponent<BlingBoxAnimUI>();
		if(bbau)
		{
			// The int is cast straight to BlingBox.Types, so an unmatched value still reaches the
			// box as that raw number.
			bbau.boxType = (BlingBox.Types)boxType;
			currentBox = bbau;
		}
	}

	// Wiggle a box.
	public void Wiggle()
	{
		if(currentBox == null) return;

		currentBox.Wiggle();
	}

	// Open a box after a delay.
	public void Open()
	{
		if(currentBox == null) return;

		// Open waits one second through the coroutine; a Clear in that window stops it.
		StartCoroutine(Explode(currentBox, 1));
	}

	private IEnumerator Explode(BlingBoxAnimUI box, float delay = 0)
	{
		yield return new WaitForSeconds(delay);
		box.Open();
	}

    // Pop a box.
    public void Pop()
    {
        if (currentBox == null) return;

        currentBox.Pop();
    }

    // Reset.
    public void Reset()
	{
		if(currentBox == null) return;

		currentBox.Reset();
	}

	// Clear all boxes.
	public void Clear()
	{
		// Only the box tracked in currentBox is destroyed; a spawned prefab without BlingBoxAnimUI
		// was never tracked and stays.
		if(currentBox == null) return;

		StopAllCoroutines();
		Destroy(currentBox.gameObject);
		currentBox = null;
	}
}
