/*
 * Keeps one craft's panel in step with the game state. On each physics tick it reads the amount
 * and progress of the craft named CraftName from the shared Logic_Script, shows the amount as text
 * and drives the bar with the progress. On the first tick it also passes the name to the
 * requirements tooltip on the child named Button (Legacy).
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Craft_Panel_Script : MonoBehaviour
{
    private EventSystem Event_System;
    private Logic_Script LogicScript;

    private Prog_Bar_Script Bar_Script;
    private Text CraftAmount_disp;

    public string CraftName;
    private double Craft_Amount;
    private double Craft_Progress;

    private Requirements_Info_Script Tool_Tip;
    private bool Provided_Tool_Tip_Name;

    void Awake()
    {
        Event_System = FindObjectOfType<EventSystem>();
        LogicScript = Event_System.gameObject.GetComponent<Logic_Script>();
        Bar_Script = LogicScript.FindComponentByName<Transform>
            (gameObject, "Prog_Bar").GetComponent<Prog_Bar_Script>();
        CraftAmount_disp = LogicScript.FindComponentByName
            <Text>(gameObject, "Amount");
    }

    private void FixedUpdate()
    {
        // Done once on the first tick, after Awake, using CraftName as it stands then.
        if (!Provided_Tool_Tip_Name)
        {
            Tool_Tip = LogicScript.FindComponentByName
                <Requirements_Info_Script>(gameObject, "Button (Legacy)");
            Tool_Tip.Name = CraftName;
            Tool_Tip.Modify_Info_Panel();

            Provided_Tool_Tip_Name = true;
        }

        Craft_Amount = LogicScript.Return_Craft_Amount(CraftName);
        Craft_Progress = LogicScript.Return_Craft_Progress(CraftName);
        // Whole counts under 1000, for example 42.9 as 42; larger amounts use three-decimal
        // scientific form.
        if (Craft_Amount < 1000)
            CraftAmount_disp.text = Math.Floor(Craft_Amount).ToString();
        else
            CraftAmount_disp.text = Craft_Amount.ToString("0.000e00");
        Bar_Script.Alter_Progress((float)Craft_Progress);
    }
}
