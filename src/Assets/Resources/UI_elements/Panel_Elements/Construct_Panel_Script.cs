/*
 * Keeps one construct's panel in step with the game state. On each physics tick it asks the shared
 * Logic_Script for the amount and progress of the construct named ConstructName, writes the amount
 * as text and passes the progress to the bar. On its first tick only, it also gives that name to
 * the requirements and effects tooltips found on the child named Button (Legacy), and each tooltip
 * rebuilds its panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Construct_Panel_Script : MonoBehaviour
{
    private EventSystem Event_System;
    private Logic_Script LogicScript;

    private Prog_Bar_Script Bar_Script;
    private Text ConstructAmount_disp;

    public string ConstructName;
    private double Construct_Amount;
    private double Construct_Progress;

    private Requirements_Info_Script Tool_Tip;
    private bool Provided_Tool_Tip_Name;

    private Effects_Info_Script Effects_Tip;

    void Awake()
    {
        Event_System = FindObjectOfType<EventSystem>();
        LogicScript = Event_System.gameObject.GetComponent<Logic_Script>();
        Bar_Script = LogicScript.FindComponentByName<Transform>
            (gameObject, "Prog_Bar").GetComponent<Prog_Bar_Script>();
        ConstructAmount_disp = LogicScript.FindComponentByName
            <Text>(gameObject, "Amount");
    }

    private void FixedUpdate()
    {
        // The flag keeps this to the first tick, so the tooltips get ConstructName as it is then,
        // not as it was in Awake.
        if (!Provided_Tool_Tip_Name)
        {
            Tool_Tip = LogicScript.FindComponentByName
                <Requirements_Info_Script>(gameObject, "Button (Legacy)");
            Tool_Tip.Name = ConstructName;
            Tool_Tip.Modify_Info_Panel();

            Effects_Tip = LogicScript.FindComponentByName
                <Effects_Info_Script>(gameObject, "Button (Legacy)");
            Effects_Tip.Name = ConstructName;
            Effects_Tip.Modify_Info_Panel();

            Provided_Tool_Tip_Name = true;
        }

        Construct_Amount = LogicScript.Return_Construct_Amount(ConstructName);
        Construct_Progress = LogicScript.Return_Construct_Progress(ConstructName);
        // Below 1000 the floored count is shown, so 999.7 shows as 999; from 1000 up it switches
        // to scientific form, so 12340 shows as 1.234e04.
        if (Construct_Amount < 1000)
            ConstructAmount_disp.text = Math.Floor(Construct_Amount).ToString();
        else
            ConstructAmount_disp.text = Construct_Amount.ToString("0.000e00");
        Bar_Script.Alter_Progress((float)Construct_Progress);
    }
}
