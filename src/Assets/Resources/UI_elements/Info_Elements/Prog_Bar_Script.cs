/*
 * Shows a fraction as a bar that fills from its left edge by scaling and shifting a child named
 * Bar; Awake finds that child and empties it, and panels then call Alter_Progress each tick.
 */
using System;
using UnityEngine;

public class Prog_Bar_Script : MonoBehaviour
{
    private Transform Progress_Bar;
    private Transform[] Sprites;
    private float Progress_Bar_Height;
    private float Progress_Bar_Original_Size;

    private void Awake()
    {
        Sprites = gameObject.GetComponentsInChildren<Transform>(true);
        foreach (Transform T in Sprites)
        {
            if (T.name == "Bar")
            {
                Progress_Bar = T;
                break;
            }
        }
        if (Progress_Bar == null) Debug.LogError("Progress Bar failed to find Bar");
        Progress_Bar_Height = Progress_Bar.localScale.y;
        // The full width is read before any scaling, so it stays the reference for the later
        // offsets.
        Progress_Bar_Original_Size = Progress_Bar.GetComponent<RectTransform>().rect.width;
        Alter_Progress(0);
    }

    public void Alter_Progress(float prog)
    {
        Progress_Bar.localScale = new Vector2(prog, Progress_Bar_Height);
        // With a centred pivot, width 200 and prog 0.5, the bar is 100 wide and centred at -50, so
        // its left edge stays at -100.
        Progress_Bar.localPosition = new Vector2
            ((prog - 1) * Progress_Bar_Original_Size / 2, 0);
    }
}
