/*
 * Shows a floating panel listing a named item's effects while the pointer is over this UI element.
 * Awake resolves the panel's parts once through LogicScript. Pointer enter and exit show or hide
 * the panel and set Panel_Active, which FixedUpdate reads to keep the panel following the pointer.
 * Modify_Info_Panel resizes the panel and refills its text from LogicScript's effect values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Effects_Info_Script : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    private EventSystem Event_System;
    private Logic_Script LogicScript;

    public GameObject Effects_Panel;
    private RectTransform Info_Rect;
    private RectTransform Also_Move;
    private Text Effects;
    private RectTransform Effects_Rect;
    private Dictionary<string, double> Effect_Values;

    private RectTransform Button_Rect;
    private Vector2 Local_Point;
    private bool Panel_Active;

    public string Name;

    private void Awake()
    {
        // Logic_Script must sit on the same GameObject as the scene's EventSystem; if either is
        // missing, Awake throws before any panel part is resolved.
        Event_System = FindObjectOfType<EventSystem>();
        LogicScript = Event_System.gameObject.GetComponent<Logic_Script>();

        Button_Rect = GetComponent<RectTransform>();
        Info_Rect = LogicScript.FindComponentByName
            <RectTransform>(Effects_Panel, "Background1");
        Also_Move = LogicScript.FindComponentByName
            <RectTransform>(Effects_Panel, "Background2");
        Effects = LogicScript.FindComponentByName
            <Text>(Effects_Panel, "Effects");
        Effects_Rect = LogicScript.FindComponentByName
            <RectTransform>(Effects_Panel, "Effects");
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Effects_Panel.SetActive(true);
        Panel_Active = true;

        // Converts the screen pointer into Button_Rect's local space, then shifts the panel 1.5
        // widths right and half a height up; a 200 by 73 background lands 300 and 36.5 units from
        // the pointer.
        RectTransformUtility.ScreenPointToLocalPointInRectangle
        (Button_Rect, Input.mousePosition, Camera.main, out Local_Point);
        Effects_Panel.transform.localPosition = new Vector2
            (Local_Point.x + 1.5f * Info_Rect.sizeDelta.x,
            Local_Point.y + 0.5f * Info_Rect.sizeDelta.y);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Effects_Panel.SetActive(false);
        Panel_Active = false;
    }

    private void FixedUpdate()
    {
        // Panel_Active is true only between enter and exit, so the panel follows the pointer only
        // while shown, using the same offset as OnPointerEnter.
        if (Panel_Active)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle
            (Button_Rect, Input.mousePosition, Camera.main, out Local_Point);
            Effects_Panel.transform.localPosition =
                new Vector2(Local_Point.x + 1.5f * Info_Rect.sizeDelta.x,
                Local_Point.y + 0.5f * Info_Rect.sizeDelta.y);
        }
    }

    public void Modify_Info_Panel()
    {
        Effect_Values = LogicScript.Return_Effects(Name);
        // Rows are 23 units tall, and Background1 gets 4 extra; three entries give 73 here and 69
        // for the other two rects, and an empty dictionary gives 4 and 0.
        Info_Rect.sizeDelta = new Vector2(Info_Rect.sizeDelta.x, 
            4 + 23 * Effect_Values.Count);
        Also_Move.sizeDelta = new Vector2(Also_Move.sizeDelta.x, 
            23 * Effect_Values.Count);
        Effects_Rect.sizeDelta = new Vector2(Effects_Rect.sizeDelta.x, 
            23 * Effect_Values.Count);

        // The loop appends, so the text is cleared first; otherwise each call would stack new
        // lines under the old ones.
        Effects.text = "";
        foreach (var (key, value) in Effect_Values)
        {
            // Values of 1000 and above switch to scientific notation, so 2500000 shows as
            // 2.500e06; smaller values, negatives included, keep default formatting.
            if (value < 1000)
                Effects.text += key + ": " + value.ToString() + "\n";
            else
                Effects.text += key + ": " + value.ToString("0.000e00") + "\n";
        }
    }
}
