/*
 * Keeps one resource's panel in step with the game state. On each physics tick it reads the amount
 * and progress of the resource named ResName from the shared Logic_Script, then updates the amount
 * text and the bar.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Resource_Panel_Script : MonoBehaviour
{
    private EventSystem Event_System;
    private Logic_Script LogicScript;

    private Prog_Bar_Script Bar_Script;
    private Text ResAmount_disp;

    public string ResName;
    private double Res_Amount;
    private double Res_Progress;

    // No Tool_Tip for resource

    void Awake()
    {
        Event_System = FindObjectOfType<EventSystem>();
        LogicScript = Event_System.gameObject.GetComponent<Logic_Script>();
        Bar_Script = LogicScript.FindComponentByName<Transform>
            (gameObject, "Prog_Bar").GetComponent<Prog_Bar_Script>();
        ResAmount_disp = LogicScript.FindComponentByName
            <Text>(gameObject, "Amount");
    }

    private void FixedUpdate()
    {
        Res_Amount = LogicScript.Return_Resource_Amount(ResName);
        Res_Progress = LogicScript.Return_Resource_Progress(ResName);
        // 999.9 shows as 999, while 1000 switches to scientific form as 1.000e03.
        if (Res_Amount < 1000)
            ResAmount_disp.text = Math.Floor(Res_Amount).ToString();
        else
            ResAmount_disp.text = Res_Amount.ToString("0.000e00");
        Bar_Script.Alter_Progress((float)Res_Progress);
    }
}
