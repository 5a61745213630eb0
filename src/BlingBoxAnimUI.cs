/*
 * Plays the box reveal animations by switching each Animator to a named state. Reset puts every
 * animator into its init state, and Open, Wiggle and Blast all start from that reset. Pop instead
 * acts on the current state.
 */
using UnityEngine;

public class BlingBoxAnimUI : MonoBehaviour
{
    public Animator boxClosed;
    public Animator boxOpen;
    public Animator shine0, shine1, shine2, shine3, shine4, glow;
    public BlingBox.Types boxType;

    public void Open()
    {
        Reset();
        boxClosed.Play("Closed Box Anim");
        boxOpen.Play("Open Box Anim");
        glow.Play("Glow Anim");
        shine0.Play("Shine0 Anim");
        shine1.Play("Shine1 Anim");
        shine2.Play("Shine2 Anim");
        shine3.Play("Shine3 Anim");
        shine4.Play("Shine4 Anim");
    }

    public void Wiggle()
    {
        Reset();
        boxClosed.Play("Closed Box Wiggle Anim");
    }

    public void Pop()
    {
        // No Reset here, so only the open-box animator changes and every other animator keeps its
        // current state.
        boxOpen.Play("Open Box Pop Anim");
    }

    public void Blast()
    {
        Reset();
    }

    public void Reset()
    {
        boxClosed.Play("Box Init");
        boxOpen.Play("Box Init");
        glow.Play("Glow Init");
        shine0.Play("Shine0 Init");
        shine1.Play("Shine1 Init");
        shine2.Play("Shine2 Init");
        shine3.Play("Shine3 Init");
        shine4.Play("Shine4 Init");
    }
}
