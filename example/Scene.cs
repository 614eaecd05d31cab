/*
 * Builds the game's object tree in code and then drives it. The constructor clears the player
 * loop's global registry and creates a root that holds the event system and the Logic_Script. It
 * gives that script four scrolling windows and prefab templates, and wires tooltip scripts onto
 * the template buttons. Step advances fixed steps. Click, Hover and Leave find a panel by its
 * Label text across the four windows and pass an event to the components on its button. Show
 * prints the panels currently in each window as text lines.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// The scene that the Unity editor would hold, built with the engine stand-in's calls,
// and the host's part: fixed steps, clicks, pointer hovers, and the screen as text.
public class Scene
{
    public readonly Logic_Script Logic;
    /// <summary>
    /// Used only to build the PointerEventData passed in Hover and Leave.
    /// </summary>
    private readonly EventSystem Event_System;

    public Scene()
    {
        // Empties the static component registry, so objects of an earlier Scene no longer get
        // Start or FixedUpdate calls.
        PlayerLoop.Clear();
        GameObject Root = new GameObject("EventSystem");
        Event_System = Root.AddComponent<EventSystem>();
        Logic = Root.AddComponent<Logic_Script>();
        Logic.Production_Window = Window("Production_Window");
        Logic.Craft_Window = Window("Craft_Window");
        Logic.Construct_Window = Window("Construct_Window");
        Logic.Skill_Window = Window("Skill_Window");

        // Prefab templates stay under an inactive object, so that they never run
        GameObject Prefabs = new GameObject("Prefabs");
        Prefabs.SetActive(false);
        Logic.List_prefab = Panel<Resource_Panel_Script>(Prefabs);
        Logic.Craft_prefab = Panel<Craft_Panel_Script>(Prefabs);
        Logic.Construct_prefab = Panel<Construct_Panel_Script>(Prefabs);
        // The tooltip scripts go on the template's button object, where Deliver later looks for
        // handlers; Instantiate remaps their panel references to the copied panels.
        GameObject Craft_Button = Logic.FindComponentByName<Button>(Logic.Craft_prefab, "Button (Legacy)").gameObject;
        Craft_Button.AddComponent<Requirements_Info_Script>().Info_Panel = Info_Panel(Craft_Button, "Requirements");
        GameObject Construct_Button = Logic.FindComponentByName<Button>(Logic.Construct_prefab, "Button (Legacy)").gameObject;
        Construct_Button.AddComponent<Requirements_Info_Script>().Info_Panel = Info_Panel(Construct_Button, "Requirements");
        Construct_Button.AddComponent<Effects_Info_Script>().Effects_Panel = Info_Panel(Construct_Button, "Effects");

        // Built by hand because it has three texts and two bars but no button.
        Logic.Skill_prefab = Child(Prefabs, "Skill_Panel", 360);
        foreach (string Name in new[] { "Skill_Name", "Skill_Level", "Soul_Level" })
            Child(Logic.Skill_prefab, Name, 100).AddComponent<Text>();
        Prog_Bar(Logic.Skill_prefab, "Prog_Skill");
        Prog_Bar(Logic.Skill_prefab, "Prog_Soul");
        // Added after its children exist; under the inactive Prefabs it gets no Awake until a copy
        // is instantiated.
        Logic.Skill_prefab.AddComponent<Skill_Panel_Script>();
    }

    private static GameObject Child(GameObject Parent, string Name, float Width)
    {
        GameObject Obj = new GameObject(Name);
        Obj.transform.SetParent(Parent.transform, false);
        ((RectTransform)Obj.transform).sizeDelta = new Vector2(Width, 50);
        return Obj;
    }

    private static ScrollRect Window(string Name)
    {
        GameObject Obj = new GameObject(Name);
        ScrollRect Scroll = Obj.AddComponent<ScrollRect>();
        Scroll.content = (RectTransform)Child(Obj, "Content", 360).transform;
        return Scroll;
    }

    private static void Prog_Bar(GameObject Parent, string Name)
    {
        GameObject Bar = Child(Parent, Name, 200);
        Child(Bar, "Bar", 200);
        Bar.AddComponent<Prog_Bar_Script>();
    }

    private static GameObject Panel<Panel_Script>(GameObject Prefabs) where Panel_Script : Component, new()
    {
        GameObject Obj = Child(Prefabs, typeof(Panel_Script).Name, 360);
        Child(Obj, "Label", 100).AddComponent<Text>();
        Child(Obj, "Amount", 100).AddComponent<Text>();
        Prog_Bar(Obj, "Prog_Bar");
        Child(Obj, "Button (Legacy)", 360).AddComponent<Button>();
        Obj.AddComponent<Panel_Script>();
        return Obj;
    }

    // A tooltip panel: hidden until the pointer enters its button
    private static GameObject Info_Panel(GameObject Button, string Text_Name)
    {
        GameObject Obj = Child(Button, Text_Name + "_Panel", 200);
        Obj.SetActive(false);
        Child(Obj, "Background1", 200);
        Child(Obj, "Background2", 200);
        Child(Obj, Text_Name, 200).AddComponent<Text>();
        return Obj;
    }

    /// <summary>
    /// This order sets the order in which Show prints the windows, and which panel Deliver picks
    /// when two labels read the same name.
    /// </summary>
    private ScrollRect[] Windows() =>
        new[] { Logic.Production_Window, Logic.Craft_Window, Logic.Construct_Window, Logic.Skill_Window };

    // 50 steps are one second of game time
    public void Step(int Steps)
    {
        for (int i = 0; i < Steps; i++)
            PlayerLoop.RunFixedStep();
    }

    public bool Click(string Name) => Deliver<Button>(Name, Handler => Handler.onClick.Invoke());
    public bool Hover(string Name) => Deliver<IPointerEnterHandler>(Name, Handler => Handler.OnPointerEnter(new PointerEventData(Event_System)));
    public bool Leave(string Name) => Deliver<IPointerExitHandler>(Name, Handler => Handler.OnPointerExit(new PointerEventData(Event_System)));

    // Hands an event to the handlers on the button of the panel whose Label reads Name
    private bool Deliver<Handler_Type>(string Name, Action<Handler_Type> Handle)
    {
        // Scans each window's content children in Windows order and takes the first panel whose
        // Label text equals Name exactly.
        GameObject Panel = Windows().SelectMany(W => W.content.Cast<Transform>()).Select(T => T.gameObject)
            .FirstOrDefault(P => Logic.FindComponentByName<Text>(P, "Label")?.text == Name);
        if (Panel == null)
            return false;
        // The button is the first active Button found depth first from the panel; true is returned
        // even when no component on it implements Handler_Type, in which case nothing happens.
        foreach (Handler_Type Handler in Panel.GetComponentInChildren<Button>().gameObject.GetComponents<Handler_Type>())
            Handle(Handler);
        return true;
    }

    // What the screen shows: per window, each panel's texts, its bars' fill and its open tooltips
    public string Show()
    {
        StringBuilder Screen = new StringBuilder();
        foreach (ScrollRect Window in Windows())
        {
            Screen.AppendLine(Window.name + ":");
            foreach (Transform Panel in Window.content)
            {
                // Passing false skips inactive objects, so a tooltip's text appears only while its
                // panel is active.
                Text[] Texts = Panel.gameObject.GetComponentsInChildren<Text>(false);
                // Texts directly under the panel are its own fields; deeper ones belong to
                // tooltips and are printed after the bars.
                Screen.Append("  " + string.Join(" | ", Texts.Where(T => T.transform.parent == Panel).Select(T => T.text)));
                foreach (Prog_Bar_Script Bar in Panel.gameObject.GetComponentsInChildren<Prog_Bar_Script>(false))
                    Screen.Append($" | {Logic.FindComponentByName<Transform>(Bar.gameObject, "Bar").localScale.x * 100:0}%");
                foreach (Text Tip in Texts.Where(T => T.transform.parent != Panel))
                    Screen.Append(" | [" + Tip.text.TrimEnd('\n').Replace("\n", ", ") + "]");
                Screen.AppendLine();
            }
        }
        return Screen.ToString();
    }
}
