/*
 * Shows one skill's level and soul level, each with its own bar. Awake finds the Prog_Skill and
 * Prog_Soul bars and the two level texts among the children. On each physics tick it reads both
 * levels and both progress values for SkillName from the shared Logic_Script and writes them out.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Skill_Panel_Script : MonoBehaviour
{
    private EventSystem Event_System;
    private Logic_Script LogicScript;

    // Each panel shows a skill level and a soul level
    private Prog_Bar_Script Skill_Bar_Script;
    private Prog_Bar_Script Soul_Bar_Script;
    private Text Skill_Level_disp;
    private Text Soul_Level_disp;

    // No Tool_Tip

    public string SkillName;
    /// <summary>
    /// Levels are whole numbers and are shown as they are, with no scientific form.
    /// </summary>
    private int Skill_Level;
    private double Skill_Progress;
    private int Soul_Level;
    private double Soul_Progress;

    void Awake()
    {
        Event_System = FindObjectOfType<EventSystem>();
        LogicScript = Event_System.gameObject.GetComponent<Logic_Script>();
        Skill_Bar_Script = LogicScript.FindComponentByName<Transform>
            (gameObject, "Prog_Skill").GetComponent<Prog_Bar_Script>();
        Soul_Bar_Script = LogicScript.FindComponentByName<Transform>
            (gameObject, "Prog_Soul").GetComponent<Prog_Bar_Script>();
        Skill_Level_disp = LogicScript.FindComponentByName
            <Text>(gameObject, "Skill_Level");
        Soul_Level_disp = LogicScript.FindComponentByName
            <Text>(gameObject, "Soul_Level");
    }

    void FixedUpdate()
    {
        Skill_Level = LogicScript.Return_Skill_Level(SkillName);
        Skill_Progress = LogicScript.Return_Skill_Progress(SkillName);
        Soul_Level = LogicScript.Return_Soul_Level(SkillName);
        Soul_Progress = LogicScript.Return_Soul_Progress(SkillName);
        Skill_Level_disp.text = Skill_Level.ToString();
        Soul_Level_disp.text = Soul_Level.ToString();
        // Each progress value is narrowed from double to float for the bar, which expects a
        // fraction from 0 to 1.
        Skill_Bar_Script.Alter_Progress((float)Skill_Progress);
        Soul_Bar_Script.Alter_Progress((float)Soul_Progress);
    }
}
