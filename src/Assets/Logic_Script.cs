/*
 * Runs the core loop of an incremental crafting game. Start builds four name-keyed tables of
 * resources, crafts, constructs and skills. Each FixedUpdate advances the one active item, turns
 * full progress bars into whole units while charging ingredient costs, and levels the skill that
 * item uses. It then polls every item's Requirements and Completion delegates to add a UI panel
 * when an item becomes available and remove it once finished. Panel buttons call the switch
 * methods, which set one of Active_Resource, Active_Craft or Active_Construct and null the other
 * two, and the public Return_ methods expose state by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// All game state lives in private dictionaries keyed by display name. The same string is the
/// dictionary key, the panel label, the value handed to each panel script and the text inside every
/// lambda and cost table, so renaming an item means changing each of those places.
/// </summary>
public class Logic_Script : MonoBehaviour
{

    //VARIABLES

    //Resource Panel
    private List<GameObject> Resource_Panels = new List<GameObject>();
    /// <summary>
    /// Kept index-aligned with Resource_Panels and Resource_Panel_Names: index i in all three lists
    /// is the same panel, and UnInstantiate_Resource relies on that by removing the same index from
    /// each.
    /// </summary>
    private List<RectTransform> Resource_Panel_Rects = new List<RectTransform>();
    /// <summary>
    /// Names of resources that currently have a panel, in display order. Element 0 is the fallback
    /// that every uninstantiate and every ingredient shortage switches back to, so the list must
    /// hold at least one name when those run.
    /// </summary>
    private List<string> Resource_Panel_Names = new List<string>();
    /// <summary>
    /// Scratch value reused by FixedUpdate, Craft_Switch and Construct_Switch for the amount of one
    /// ingredient on hand; its value between calls means nothing.
    /// </summary>
    private double Usable_Amount = -1;
    /// <summary>
    /// Y offset, zero or negative, at which the next resource panel is placed. It drops by
    /// Resource_Panel_Distance per panel added and rises by the same per panel removed, so its
    /// negation is also the content height.
    /// </summary>
    private int Resource_ScrollView_Position;
    /// <summary>
    /// Vertical spacing in UI units between stacked resource panels, set to 60 in Start.
    /// </summary>
    private int Resource_Panel_Distance;
    /// <summary>
    /// Prefab cloned for every resource panel; it needs a RectTransform, a Button somewhere below
    /// it, a child object named Label holding a Text, and a Resource_Panel_Script on its root.
    /// </summary>
    public GameObject List_prefab;
    /// <summary>
    /// Scroll view whose content rect receives the resource panels and is resized to fit them.
    /// </summary>
    public ScrollRect Production_Window;
    /// <summary>
    /// Name of the resource being gathered, or null; the switch methods keep at most one of this,
    /// Active_Craft and Active_Construct set.
    /// </summary>
    private string Active_Resource;
    /// <summary>
    /// Reference to the active resource for the current step; Resource is a class, so writes
    /// through it change the dictionary entry itself.
    /// </summary>
    private Resource Resource_Ref;

    //Craft Panel
    private List<GameObject> Craft_Panels = new List<GameObject>();
    /// <summary>
    /// Kept index-aligned with Craft_Panels and Craft_Panel_Names in the same way as the resource
    /// lists.
    /// </summary>
    private List<RectTransform> Craft_Panel_Rects = new List<RectTransform>();
    private List<string> Craft_Panel_Names = new List<string>();
    /// <summary>
    /// Next free Y offset in the craft scroll view, moved by Craft_Panel_Distance as panels come
    /// and go.
    /// </summary>
    private int Craft_ScrollView_Position;
    private int Craft_Panel_Distance;
    /// <summary>
    /// Prefab for craft panels; it needs the same Button and Label children as the resource prefab,
    /// plus a Craft_Panel_Script on its root.
    /// </summary>
    public GameObject Craft_prefab;
    public ScrollRect Craft_Window;
    /// <summary>
    /// Name of the craft in progress; only Craft_Switch sets it, after it confirms every ingredient
    /// covers at least one batch.
    /// </summary>
    private string Active_Craft;
    /// <summary>
    /// Reference used while the active craft is advanced and charged within one step.
    /// </summary>
    private Craft Craft_Ref;

    //Construct Panel
    private List<GameObject> Construct_Panels = new List<GameObject>();
    /// <summary>
    /// Kept index-aligned with Construct_Panels and Construct_Panel_Names, like the other panel
    /// lists.
    /// </summary>
    private List<RectTransform> Construct_Panel_Rects = new List<RectTransform>();
    private List<string> Construct_Panel_Names = new List<string>();
    private int Construct_ScrollView_Position;
    private int Construct_Panel_Distance;
    /// <summary>
    /// Prefab for construct panels; it needs a Button, a Label child and a Construct_Panel_Script
    /// on its root.
    /// </summary>
    public GameObject Construct_prefab;
    public ScrollRect Construct_Window;
    /// <summary>
    /// Name of the construct being built; only Construct_Switch sets it after an affordability
    /// check, and any other switch clears it.
    /// </summary>
    private string Active_Construct;
    private Construct Construct_Ref;

    //Skill Panel
    private float Skill_x;
    /// <summary>
    /// Row cursor for skill panels; it drops by 60 each time Skill_x wraps.
    /// </summary>
    private float Skill_y;
    public GameObject Skill_prefab;
    public ScrollRect Skill_Window;
    /// <summary>
    /// Skill used by the active item, recomputed at the top of each FixedUpdate from that item's
    /// Skill string; it keeps its last value when nothing is active.
    /// </summary>
    private string Active_Skill;

    //Tolerance for comparing doubles against whole numbers
    private double DoubleIntEqualityLimit = .001;

    //Collections
    private Dictionary<string, Resource> My_Resources;
    /// <summary>
    /// Crafted amounts also serve as ingredients, so every cost lookup tries My_Resources first and
    /// falls back to this table.
    /// </summary>
    private Dictionary<string, Craft> My_Crafts;
    /// <summary>
    /// Completed constructs supply skill multipliers and gate most later unlocks.
    /// </summary>
    private Dictionary<string, Construct> My_Constructs;
    /// <summary>
    /// Entries exist from Start onward whether unlocked or not, so progress accrues to whatever
    /// skill the active item names, even before that skill's panel is shown.
    /// </summary>
    private Dictionary<string, Skill> My_Skills;
    /// <summary>
    /// Multiplier for this step's item and skill progress: the active skill's Skill_Bonus times
    /// Soul_Bonus, times every matching effect of each completed construct.
    /// </summary>
    private double Skill_Mult;
    /// <summary>
    /// Scratch copy of a progress value at or above 1; its floor is the number of whole units
    /// earned this step.
    /// </summary>
    private double Bar_Overflow;
    /// <summary>
    /// Scratch count of batches the current stock allows, as a fraction; double.MaxValue means no
    /// ingredient limits it.
    /// </summary>
    private double Cost_Limit;

    //ONSTART
    private void Start()
    {
        //Resource Panel
        Resource_ScrollView_Position = 0;
        // All three list views stack panels 60 units apart, starting at offset 0 at the top of
        // their content.
        Resource_Panel_Distance = 60;

        //Craft Panel
        Craft_ScrollView_Position = 0;
        Craft_Panel_Distance = 60;

        //Construct Panel
        Construct_ScrollView_Position = 0;
        Construct_Panel_Distance = 60;

        //Skill Panel
        Skill_x = -739.5f;
        // The first skill panel sits at X -739.5, Y -10; Instantiate_Skill moves on from there.
        Skill_y = -10f;

        //Assignments
        My_Resources = new Dictionary<string, Resource>
        {
            {
                "Leaves",
                new Resource
                {
                    Difficulty = 1,
                    Skill = "Gathering",
                    Requirements = () => !My_Resources["Leaves"].IsUnlocked
                }
            },
            {
                "Sticks",
                new Resource
                {
                    Difficulty = 2,
                    Skill = "Gathering",
                    Requirements = () => !My_Resources["Sticks"].IsUnlocked,
                    Completion = () => My_Resources["Wood"].IsUnlocked && My_Resources["Stone"].IsUnlocked
                }
            },
            {
                "Rocks",
                new Resource
                {
                    Difficulty = 5,
                    Skill = "Gathering",
                    Requirements = () => !My_Resources["Rocks"].IsUnlocked,
                    Completion = () => My_Resources["Wood"].IsUnlocked && My_Resources["Stone"].IsUnlocked
                }
            },
            {
                "Wood",
                new Resource
                {
                    Difficulty = 10,
                    Skill = "Chopping",
                    Requirements = () => !My_Resources["Wood"].IsUnlocked && My_Constructs["Crude Axe"].Completion(),
                    Completion = () => My_Constructs["Storage Drawers"].Completion()
                }
            },
            {
                "Stone",
                new Resource
                {
                    Difficulty = 20,
                    Skill = "Mining",
                    Requirements = () => !My_Resources["Stone"].IsUnlocked && My_Constructs["Crude Pickaxe"].Completion(),
                    Completion = () => My_Constructs["Stone Furnace"].Completion()
                }
            },
            {
                
                "Water",
                new Resource
                {
                    Difficulty = 30,
                    Skill = "Gathering",
                    Requirements = () => !My_Resources["Water"].IsUnlocked && My_Constructs["Wooden Bucket"].Completion()
                }
            },
            {
                
                "Wool",
                new Resource
                {
                    Difficulty = 120,
                    Skill = "Cutting",
                    Requirements = () => !My_Resources["Wool"].IsUnlocked && My_Constructs["Stone Shears"].Completion(),
                    Completion = () => My_Constructs["Storage Drawers"].Completion()
                }
            },
            {
                "Nodes",
                new Resource
                {
                    Difficulty = 300,
                    Skill = "Cutting",
                    Requirements = () => !My_Resources["Nodes"].IsUnlocked && My_Constructs["Stone Shears"].Completion() && My_Constructs["Mineshaft"].Completion()
                }
            },
            {
                "Clay",
                new Resource
                {
                    Difficulty = 60,
                    Skill = "Digging",
                    Requirements = () => !My_Resources["Clay"].IsUnlocked && My_Constructs["Mineshaft"].Completion(),
                }
            },
            {
                "Tin Ore",
                new Resource
                {
                    Difficulty = 420,
                    Skill = "Mining",
                    Requirements = () => !My_Resources["Tin Ore"].IsUnlocked && My_Constructs["Mineshaft"].Completion(),
                }
            },
            {
                "Copper Ore",
                new Resource()
                {
                    Difficulty = 2700,
                    Skill = "Mining",
                    Requirements = () => !My_Resources["Copper Ore"].IsUnlocked && My_Constructs["Mineshaft"].Completion()
                }
            }
        };

        // As in the resource table above, Requirements and Completion are lambdas over the
        // dictionaries themselves. They may name My_Constructs and My_Skills before those are
        // assigned further down, because they only run from FixedUpdate after Start has finished.
        // Each Requirements tests its own !IsUnlocked first, so it is true on at most one step and
        // the panel is built once. A craft with no Completion keeps the default false and its
        // panel stays. Tin and Copper unlock once Charcoal reaches 0.999, which the tolerance
        // makes one whole unit. Costs name only resources or crafts, the two tables that cost
        // lookups search.
        My_Crafts = new Dictionary<string, Craft>
        {
            {
                "Rope",
                new Craft
                {
                    Difficulty = 10,
                    Skill = "Crafts",
                    Requirements = () => !My_Crafts["Rope"].IsUnlocked,
                    Cost = new Dictionary<string, double>
                    {
                        {"Leaves", 10}
                    },
                    Completion = () => My_Constructs["Storage Drawers"].Completion()
                }
            },
            {
                "Wooden Beams",
                new Craft
                {
                    Difficulty = 20,
                    Skill = "Chopping",
                    Requirements = () => !My_Crafts["Wooden Beams"].IsUnlocked && My_Resources["Wood"].IsUnlocked,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood", 2}
                    },
                    Completion = () => My_Constructs["Mineshaft"].Completion() && My_Constructs["Work Bench"].Completion()
                }
            },
            {
                "Paste",
                new Craft
                {
                    Difficulty = 60,
                    Skill = "Grounding",
                    Requirements = () => !My_Crafts["Paste"].IsUnlocked && My_Resources["Water"].IsUnlocked && My_Constructs["Mortar & Pestle"].Completion(),
                    Cost = new Dictionary<string, double>
                    {
                        {"Leaves", 100},
                        {"Water", 3}
                    },
                    Completion = () => My_Constructs["Storage Drawers"].Completion()
                }
            },
            {
                "Charcoal",
                new Craft
                {
                    Difficulty = 60,
                    Skill = "Metallurgy",
                    Requirements = () => !My_Crafts["Charcoal"].IsUnlocked && My_Constructs["Stone Furnace"].Completion(),
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood", 20}
                    },
                    Completion = () => My_Constructs["Store Charcoal"].Completion()
                }
            },
            {
                "Bricks",
                new Craft
                {
                    Difficulty = 30,
                    Skill = "Metallurgy",
                    Requirements = () => !My_Crafts["Bricks"].IsUnlocked && My_Constructs["Stone Furnace"].Completion(),
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood", 4},
                        {"Water", 2},
                        {"Clay", 1}
                    },
                    Completion = () => My_Constructs["Store Bricks"].Completion()
                }
            },
            {
                "Tin",
                new Craft
                {
                    Difficulty = 180,
                    Skill = "Metallurgy",
                    Requirements = () => !My_Crafts["Tin"].IsUnlocked && My_Crafts["Charcoal"].Amount >= 1 - DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Charcoal", 2},
                        {"Tin Ore", 1}
                    }
                }
            },
            {
                "Copper",
                new Craft
                {
                    Difficulty = 1200,
                    Skill = "Metallurgy",
                    Requirements = () => !My_Crafts["Copper"].IsUnlocked && My_Crafts["Charcoal"].Amount >= 1 - DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Charcoal", 3},
                        {"Copper Ore", 1}
                    }
                }
            },
            {
                "Tin Dust",
                new Craft
                {
                    Difficulty = 360,
                    Skill = "Grounding",
                    Requirements = () => !My_Crafts["Tin Dust"].IsUnlocked && My_Constructs["Copper Pestle"].Completion(),
                    Cost = new Dictionary<string, double>
                    {
                        {"Tin", 1}
                    },
                    Completion = () => My_Constructs["Store Tin Dust"].Completion()
                }
            },
            {
                "Mana Crystals",
                new Craft
                {
                    Difficulty = 120,
                    Skill = "Arcana",
                    Requirements = () => !My_Crafts["Mana Crystals"].IsUnlocked && My_Crafts["Tin Dust"].IsUnlocked,
                    Cost = new Dictionary<string, double>
                    {
                        {"Nodes" , 1},
                        {"Tin Dust" , 1},
                        {"Paste" , 3},
                        {"Wool" , 2}
                    }
                }
            },
            {
                "Brick Pillars",
                new Craft
                {
                    Difficulty = 480,
                    Skill = "Crafts",
                    Requirements = () => !My_Crafts["Brick Pillars"].IsUnlocked && My_Crafts["Bricks"].IsUnlocked,
                    Cost = new Dictionary<string, double>
                    {
                        {"Bricks", 25},
                        {"Paste", 25}
                    }
                }
            },
            {
                "Structure Platform",
                new Craft
                {
                    Difficulty = 900,
                    Skill = "Crafts",
                    Requirements = () => !My_Crafts["Structure Platform"].IsUnlocked && My_Constructs["Ench. Work Station"].Completion(),
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 200},
                        {"Bricks" , 30},
                        {"Brick Pillars" , 2}
                    }
                }
            }
        };

        // Every construct's Completion is true once Amount is within DoubleIntEqualityLimit of
        // Construct_Limit; Mine Entrance, with limit 5, completes at Amount 5 and its panel then
        // goes away. Skill_Effects maps a skill name, or All, to a factor multiplied into
        // Skill_Mult while that construct is complete. Removals lists ingredient names that
        // UnInstantiate_Construct deletes from every craft's Cost when the construct finishes, so
        // Storage Drawers stops crafts consuming Wood, Rope, Paste and Wool. Brick Furnace is the
        // only entry gated on a skill level, Metallurgy 50.
        My_Constructs = new Dictionary<string, Construct>
        {
            {
                "Crude Axe",
                new Construct
                {
                    Difficulty = 30,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Crude Axe"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Crude Axe"].Amount - My_Constructs["Crude Axe"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Sticks", 20},
                        {"Rope", 2},
                        {"Rocks", 5}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Chopping", 1.5}
                    }
                }
            },
            {
                "Crude Pickaxe",
                new Construct
                {
                    Difficulty = 60,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Crude Pickaxe"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Crude Pickaxe"].Amount - My_Constructs["Crude Pickaxe"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Sticks", 25},
                        {"Rope", 5},
                        {"Rocks", 10}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Mining", 1.5}
                    }
                }
            },
            {
                "Simple Table",
                new Construct
                {
                    Difficulty = 20,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Simple Table"].IsUnlocked && My_Crafts["Wooden Beams"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Simple Table"].Amount - My_Constructs["Simple Table"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood", 5},
                        {"Wooden Beams", 2}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                       {"Crafts", 2}
                    }
                }
            },
            {
                "Stone Chisel",
                new Construct
                {
                    Difficulty = 20,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Stone Chisel"].IsUnlocked && My_Resources["Stone"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Stone Chisel"].Amount - My_Constructs["Stone Chisel"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Stone", 2}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Crafts", 1.5}
                    }
                }
            },
            {
                "Basket",
                new Construct
                {
                    Difficulty = 60,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Basket"].IsUnlocked && My_Resources["Wood"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Basket"].Amount - My_Constructs["Basket"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Leaves", 30},
                        {"Rope", 5},
                        {"Wood", 5}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Gathering", 2}
                    }
                }
            },
            {
                "Wooden Bucket",
                new Construct
                {
                    Difficulty = 120,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Wooden Bucket"].IsUnlocked && My_Resources["Wood"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Wooden Bucket"].Amount - My_Constructs["Wooden Bucket"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 10}
                    },
                    Construct_Limit = 1
                }
            },
            {
                "Mortar & Pestle",
                new Construct
                {
                    Difficulty = 90,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Mortar & Pestle"].IsUnlocked && My_Resources["Stone"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Mortar & Pestle"].Amount - My_Constructs["Mortar & Pestle"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Stone" , 4}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Grounding", 2}
                    }
                }
            },
            {
                "Campfire",
                new Construct
                {
                    Difficulty = 180,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Campfire"].IsUnlocked && My_Crafts["Paste"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Campfire"].Amount - My_Constructs["Campfire"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 20},
                        {"Stone" , 8}
                    },
                    Construct_Limit = 1
                }
            },
            {
                "Stone Axe",
                new Construct
                {
                    Difficulty = 420,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Stone Axe"].IsUnlocked && My_Constructs["Campfire"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Stone Axe"].Amount - My_Constructs["Stone Axe"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 15},
                        {"Stone" , 10},
                        {"Paste" , 2}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Chopping", 2}
                    }
                }
            },
            {
                "Stone Pickaxe",
                new Construct
                {
                    Difficulty = 600,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Stone Pickaxe"].IsUnlocked && My_Constructs["Campfire"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Stone Pickaxe"].Amount - My_Constructs["Stone Pickaxe"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 20},
                        {"Stone" , 15},
                        {"Paste" , 3}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Mining", 2}
                    }
                }
            },
            {
                "Stone Spade",
                new Construct
                {
                    Difficulty = 300,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Stone Spade"].IsUnlocked && My_Constructs["Campfire"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Stone Spade"].Amount - My_Constructs["Stone Spade"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 10},
                        {"Stone" , 5},
                        {"Paste" , 1}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Digging", 3}
                    }
                }
            },
            {
                "Stone Shears",
                new Construct
                {
                    Difficulty = 120,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Stone Shears"].IsUnlocked && My_Resources["Stone"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Stone Shears"].Amount - My_Constructs["Stone Shears"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Stone" , 4}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Cutting", 3}
                    }
                }
            },
            {
                "Mineral Flask",
                new Construct
                {
                    Difficulty = 210,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Mineral Flask"].IsUnlocked && My_Resources["Wool"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Mineral Flask"].Amount - My_Constructs["Mineral Flask"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Leaves" , 5},
                        {"Wood" , 10},
                        {"Stone" , 1},
                        {"Wool" , 2},
                        {"Water" , 20}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"All", 1.5}
                    }
                }
            },
            {
                "Work Bench",
                new Construct
                {
                    Difficulty = 1800,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Work Bench"].IsUnlocked && My_Constructs["Stone Axe"].Completion() && My_Constructs["Stone Pickaxe"].Completion() && My_Constructs["Stone Spade"].Completion() && My_Constructs["Stone Shears"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Work Bench"].Amount - My_Constructs["Work Bench"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wooden Beams" , 60},
                        {"Stone" , 40},
                        {"Rope" , 10},
                        {"Paste" , 5}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Crafts", 2}
                    }
                }
            },
            {
                "Mine Entrance",
                new Construct
                {
                    Difficulty = 180,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Mine Entrance"].IsUnlocked && My_Constructs["Stone Spade"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Mine Entrance"].Amount - My_Constructs["Mine Entrance"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wooden Beams" , 10},
                        {"Stone" , 5},
                        {"Rope" , 2},
                        {"Paste" , 1}
                    },
                    Construct_Limit = 5
                }
            },
            {
                "Mineshaft",
                new Construct
                {
                    Difficulty = 240,
                    Skill = "Digging",
                    Requirements = () => !My_Constructs["Mineshaft"].IsUnlocked && My_Constructs["Mine Entrance"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Mineshaft"].Amount - My_Constructs["Mineshaft"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wooden Beams" , 6},
                        {"Paste" , 1},
                        {"Rope" , 8}
                    },
                    Construct_Limit = 5
                }
            },
            {
                "Stone Furnace",
                new Construct
                {
                    Difficulty = 1200,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Stone Furnace"].IsUnlocked && My_Constructs["Mineshaft"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Stone Furnace"].Amount - My_Constructs["Stone Furnace"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Stone" , 40},
                        {"Paste" , 10}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Metallurgy", 2}
                    }
                }
            },
            {
                "Sled",
                new Construct
                {
                    Difficulty = 2100,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Sled"].IsUnlocked && My_Crafts["Bricks"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Sled"].Amount - My_Constructs["Sled"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 40},
                        {"Rope" , 30},
                        {"Bricks" , 10}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Gathering", 3}
                    }
                }
            },
            {
                "Brick Furnace",
                new Construct
                {
                    Difficulty = 3600,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Brick Furnace"].IsUnlocked && My_Skills["Metallurgy"].Skill_Level >= 50 - DoubleIntEqualityLimit,
                    Completion = () => Math.Abs(My_Constructs["Brick Furnace"].Amount - My_Constructs["Brick Furnace"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Paste" , 25},
                        {"Bricks" , 100}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Metallurgy", 2}
                    }
                }
            },
            {
                "Copper Pestle",
                new Construct
                {
                    Difficulty = 1200,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Copper Pestle"].IsUnlocked && My_Crafts["Copper"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Copper Pestle"].Amount - My_Constructs["Copper Pestle"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Copper" , 1}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Grounding", 2}
                    }
                }
            },
            {
                "Copper Shears",
                new Construct
                {
                    Difficulty = 4800,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Copper Shears"].IsUnlocked && My_Crafts["Copper"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Copper Shears"].Amount - My_Constructs["Copper Shears"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Copper" , 4}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Cutting", 3}
                    }
                }
            },
            {
                "Copper Axe",
                new Construct
                {
                    Difficulty = 15000,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Copper Axe"].IsUnlocked && My_Crafts["Copper"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Copper Axe"].Amount - My_Constructs["Copper Axe"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 100},
                        {"Tin" , 15},
                        {"Copper" , 30}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Chopping", 3}
                    }
                }
            },
            {
                "Copper Pickaxe",
                new Construct
                {
                    Difficulty = 20000,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Copper Pickaxe"].IsUnlocked && My_Crafts["Copper"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Copper Pickaxe"].Amount - My_Constructs["Copper Pickaxe"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 120},
                        {"Tin" , 20},
                        {"Copper" , 40}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Mining", 3}
                    }
                }
            },
            {
                "Copper Spade",
                new Construct
                {
                    Difficulty = 9000,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Copper Spade"].IsUnlocked && My_Crafts["Copper"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Copper Spade"].Amount - My_Constructs["Copper Spade"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 80},
                        {"Tin" , 8},
                        {"Copper" , 12}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Digging", 3}
                    }
                }
            },
            {
                "Magical Trinket",
                new Construct
                {
                    Difficulty = 200,
                    Skill = "Enchanting",
                    Requirements = () => !My_Constructs["Magical Trinket"].IsUnlocked && My_Crafts["Mana Crystals"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Magical Trinket"].Amount - My_Constructs["Magical Trinket"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Mana Crystals" , 3},
                        {"Tin" , 4},
                        {"Wool" , 2}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"All", 1.5}
                    }
                }
            },
            {
                "Channeler",
                new Construct
                {
                    Difficulty = 450,
                    Skill = "Arcana",
                    Requirements = () => !My_Constructs["Channeler"].IsUnlocked && My_Crafts["Brick Pillars"].IsUnlocked && My_Crafts["Mana Crystals"].IsUnlocked,
                    Completion = () => Math.Abs(My_Constructs["Channeler"].Amount - My_Constructs["Channeler"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 250},
                        {"Brick Pillars" , 2},
                        {"Mana Crystals" , 2},
                        {"Copper" , 2}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Arcana", 2},
                        {"Enchanting" , 2}
                    }
                }
            },
            {
                "Ench. Stone Axe",
                new Construct
                {
                    Difficulty = 440,
                    Skill = "Enchanting",
                    Requirements = () => !My_Constructs["Ench. Stone Axe"].IsUnlocked && My_Constructs["Channeler"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Ench. Stone Axe"].Amount - My_Constructs["Ench. Stone Axe"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Mana Crystals" , 3},
                        {"Tin" , 13}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Chopping", 2}
                    }
                }
            },
            {
                "Ench. Stone Pick",
                new Construct
                {
                    Difficulty = 630,
                    Skill = "Enchanting",
                    Requirements = () => !My_Constructs["Ench. Stone Pick"].IsUnlocked && My_Constructs["Channeler"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Ench. Stone Pick"].Amount - My_Constructs["Ench. Stone Pick"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Mana Crystals" , 5},
                        {"Tin" , 21}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Mining", 2}
                    }
                }
            },
            {
                "Ench. Stone Spade",
                new Construct
                {
                    Difficulty = 340,
                    Skill = "Enchanting",
                    Requirements = () => !My_Constructs["Ench. Stone Spade"].IsUnlocked && My_Constructs["Channeler"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Ench. Stone Spade"].Amount - My_Constructs["Ench. Stone Spade"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Mana Crystals" , 2},
                        {"Tin" , 8}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Digging", 2}
                    }
                }
            },
            {
                "Ench. Work Station",
                new Construct
                {
                    Difficulty = 915,
                    Skill = "Enchanting",
                    Requirements = () => !My_Constructs["Ench. Work Station"].IsUnlocked && My_Constructs["Ench. Stone Pick"].Completion() && My_Constructs["Ench. Stone Axe"].Completion() && My_Constructs["Ench. Stone Spade"].Completion() && My_Constructs["Brick Furnace"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Ench. Work Station"].Amount - My_Constructs["Ench. Work Station"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Brick Pillars" , 4},
                        {"Mana Crystals" , 13},
                        {"Tin" , 34}
                    },
                    Construct_Limit = 1,
                    Skill_Effects = new Dictionary<string, double>
                    {
                        {"Crafts", 2},
                        {"Metallurgy" , 2},
                        {"Grounding" , 2}
                    }
                }
            },
            {
                "Storage Drawers",
                new Construct
                {
                    Difficulty = 9000,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Storage Drawers"].IsUnlocked && My_Constructs["Ench. Work Station"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Storage Drawers"].Amount - My_Constructs["Storage Drawers"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Wood" , 3000},
                        {"Rope" , 300},
                        {"Paste" , 100},
                        {"Wool" , 100}
                    },
                    Construct_Limit = 1,
                    Removals = new List<string>
                    {
                        {"Wood"},
                        {"Rope"},
                        {"Paste"},
                        {"Wool"}
                    }
                }
            },
            {
                "Store Bricks",
                new Construct
                {
                    Difficulty = 4500,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Store Bricks"].IsUnlocked && My_Constructs["Storage Drawers"].Completion() && My_Crafts["Bricks"].Amount >= 100 - DoubleIntEqualityLimit,
                    Completion = () => Math.Abs(My_Constructs["Store Bricks"].Amount - My_Constructs["Store Bricks"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Bricks" , 200}
                    },
                    Construct_Limit = 1,
                    Removals = new List<string>
                    {
                        {"Bricks"}
                    }
                }
            },
            {
                "Store Charcoal",
                new Construct
                {
                    Difficulty = 6000,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Store Charcoal"].IsUnlocked && My_Constructs["Storage Drawers"].Completion() && My_Crafts["Charcoal"].Amount >= 50 - DoubleIntEqualityLimit,
                    Completion = () => Math.Abs(My_Constructs["Store Charcoal"].Amount - My_Constructs["Store Charcoal"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Charcoal" , 100}
                    },
                    Construct_Limit = 1,
                    Removals = new List<string>
                    {
                        {"Charcoal"}
                    }
                }
            },
            {
                "Store Tin Dust",
                new Construct
                {
                    Difficulty = 24000,
                    Skill = "Crafts",
                    Requirements = () => !My_Constructs["Store Tin Dust"].IsUnlocked && My_Constructs["Storage Drawers"].Completion() && My_Crafts["Tin Dust"].Amount >= 50 - DoubleIntEqualityLimit,
                    Completion = () => Math.Abs(My_Constructs["Store Tin Dust"].Amount - My_Constructs["Store Tin Dust"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Tin Dust" , 100}
                    },
                    Construct_Limit = 1,
                    Removals = new List<string>
                    {
                        {"Tin Dust"}
                    }
                }
            },
            {
                "Mana Pool",
                new Construct
                {
                    Difficulty = 4000,
                    Skill = "Digging",
                    Requirements = () => !My_Constructs["Mana Pool"].IsUnlocked && My_Constructs["Ench. Work Station"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Mana Pool"].Amount - My_Constructs["Mana Pool"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Leaves" , 100000},
                        {"Bricks" , 500},
                        {"Water" , 1000}
                    },
                    Construct_Limit = 1
                }
            },
            {
                "Magic Circle",
                new Construct
                {
                    Difficulty = 600,
                    Skill = "Arcana",
                    Requirements = () => !My_Constructs["Magic Circle"].IsUnlocked && My_Constructs["Mana Pool"].Completion(),
                    Completion = () => Math.Abs(My_Constructs["Magic Circle"].Amount - My_Constructs["Magic Circle"].Construct_Limit) <= DoubleIntEqualityLimit,
                    Cost = new Dictionary<string, double>
                    {
                        {"Structure Platform" , 1},
                        {"Mana Crystals" , 10},
                        {"Tin" , 20},
                        {"Water" , 100}
                    },
                    Construct_Limit = 10
                }
            }
        };

        // Skills carry only an unlock rule; difficulties, levels and bonuses come from the Skill
        // class defaults. Enchanting tests Magical Trinket's IsUnlocked rather than its
        // Completion. Because constructs are checked before skills, its panel appears in the same
        // step as the trinket's panel.
        My_Skills = new Dictionary<string, Skill>
        {
            {
                "Gathering",
                new Skill
                {
                    Requirements = () => !My_Skills["Gathering"].IsUnlocked && My_Resources["Leaves"].IsUnlocked
                }
            },
            {
                "Crafts",
                new Skill
                {
                    Requirements = () => !My_Skills["Crafts"].IsUnlocked && My_Crafts["Rope"].IsUnlocked
                }
            },
            {
                "Chopping",
                new Skill
                {
                    Requirements = () => !My_Skills["Chopping"].IsUnlocked && My_Resources["Wood"].IsUnlocked
                }
            },
            {
                "Mining",
                new Skill
                {
                    Requirements = () => !My_Skills["Mining"].IsUnlocked && My_Resources["Stone"].IsUnlocked
                }
            },
            {
                "Grounding",
                new Skill
                {
                    Requirements = () => !My_Skills["Grounding"].IsUnlocked && My_Constructs["Mortar & Pestle"].Completion()
                }
            },
            {
                "Digging",
                new Skill
                {
                    Requirements = () => !My_Skills["Digging"].IsUnlocked && My_Constructs["Stone Spade"].Completion()
                }
            },
            {
                "Cutting",
                new Skill
                {
                    Requirements = () => !My_Skills["Cutting"].IsUnlocked && My_Constructs["Stone Shears"].Completion()
                }
            },
            {
                "Metallurgy",
                new Skill
                {
                    Requirements = () => !My_Skills["Metallurgy"].IsUnlocked && My_Constructs["Stone Furnace"].Completion()
                }
            },
            {
                "Arcana",
                new Skill
                {
                    Requirements = () => !My_Skills["Arcana"].IsUnlocked && My_Crafts["Mana Crystals"].IsUnlocked
                }
            },
            {
                "Enchanting",
                new Skill
                {
                    Requirements = () => !My_Skills["Enchanting"].IsUnlocked && My_Constructs["Magical Trinket"].IsUnlocked
                }
            }
        };
    }

    //FIXED UPDATE
    //Constant Update Method
    private void FixedUpdate()
    {
        //Active Skill
        if (Active_Resource != null)
        {
            // Take the skill from whichever item is active. If more than one name were set, the
            // later checks would win, but the switch methods null the other two.
            Active_Skill = My_Resources[Active_Resource].Skill;
        }
        if (Active_Craft != null)
        {
            Active_Skill = My_Crafts[Active_Craft].Skill;
        }
        if (Active_Construct != null)
        {
            Active_Skill = My_Constructs[Active_Construct].Skill;
        }

        //Resource Progress and Crafting
        if (Active_Skill != null)
        {
            //Active Effects
            Skill_Mult = My_Skills[Active_Skill].Skill_Bonus * My_Skills[Active_Skill].Soul_Bonus;
            // Fold in construct effects: each complete construct multiplies Skill_Mult by every
            // effect naming this skill or All. For Chopping with Crude Axe (1.5) and Stone Axe (2)
            // both complete and Skill_Bonus 1.05, the result is 1.05 x 1 x 1.5 x 2 = 3.15.
            foreach (Construct Con in My_Constructs.Values)
            {
                if (Con.Skill_Effects != null)
                {
                    foreach ((string Effect_Type, double Effect_Value) in  Con.Skill_Effects)
                    {
                        if (Effect_Type == Active_Skill || Effect_Type == "All")
                        {
                            // Completion is tested for each matching effect, so an unfinished
                            // construct adds nothing. A construct with two matching entries, such
                            // as All plus the skill itself, would apply both.
                            if (Con.Completion())
                            {
                                Skill_Mult = Skill_Mult * Effect_Value;
                            }
                        }
                        
                    }
                }
            }
        }

        // At most one of the three production blocks below does work per step, since at most one
        // active name is set.
        if (Active_Resource != null)
        {
            Resource_Ref = My_Resources[Active_Resource];
            // Each step adds 0.05 / Difficulty x Skill_Mult. At multiplier 1, Leaves (difficulty
            // 1) fills in 20 steps and Copper Ore (2700) in 54,000.
            Resource_Ref.Progress = Resource_Ref.Progress + .05 / Resource_Ref.Difficulty * Skill_Mult;
            if (Resource_Ref.Progress >= 1)
            {
                // Whole units leave the bar and the fraction carries over: progress 2.3 adds 2 to
                // Amount and leaves 0.3, so high multipliers can earn several units in one step.
                Bar_Overflow = Resource_Ref.Progress;
                Resource_Ref.Amount = Resource_Ref.Amount + Math.Floor(Bar_Overflow);
                Resource_Ref.Progress = Resource_Ref.Progress - Math.Floor(Bar_Overflow);
            }
        }

        if (Active_Craft != null)
        {
            Craft_Ref = My_Crafts[Active_Craft];
            Craft_Ref.Progress = Craft_Ref.Progress + .05 / Craft_Ref.Difficulty * Skill_Mult;
            if (Craft_Ref.Progress >= 1)
            {
                Bar_Overflow = Craft_Ref.Progress;
                // Batches allowed are the minimum of on-hand over needed across all ingredients;
                // 25 Leaves against Rope's 10 gives 2.5. An empty Cost, which Removals can
                // produce, leaves double.MaxValue, so only the bar limits output.
                Cost_Limit = double.MaxValue;
                foreach ((string Ingredient, double Need_Amt ) in Craft_Ref.Cost)
                {
                    // Ingredients are looked up as resources first, then as crafts; a name in
                    // neither table throws KeyNotFoundException.
                    if (My_Resources.TryGetValue(Ingredient, out Resource R))
                    {
                        Usable_Amount = R.Amount;
                    }
                    else
                    {
                        Usable_Amount = My_Crafts[Ingredient].Amount; //Need value of resource item being crafted
                    }
                    if (Cost_Limit > Usable_Amount / Need_Amt)
                    {
                        Cost_Limit = Usable_Amount / Need_Amt;
                    }
                }
                // If stock covers every whole unit on the bar, award floor(progress), keep the
                // fraction and charge that many batches: progress 1.2 with limit 2.5 gives 1 Rope,
                // leaves 0.2 and spends 10 Leaves.
                if (Cost_Limit > Bar_Overflow)
                {
                    Craft_Ref.Amount = Craft_Ref.Amount + Math.Floor(Bar_Overflow);
                    Craft_Ref.Progress = Craft_Ref.Progress - Math.Floor(Bar_Overflow);
                    Charge_Player(Craft_Ref.Cost, (int)Math.Floor(Bar_Overflow));
                }
                else
                {
                    // Otherwise award only the whole batches stock allows and discard the bar.
                    // With 8 Leaves the limit is 0.8, so nothing is made, nothing is charged and
                    // progress resets to 0. Either branch charges at most floor(Cost_Limit)
                    // batches, which keeps every amount non-negative.
                    Craft_Ref.Amount = Craft_Ref.Amount + Math.Floor(Cost_Limit);
                    Craft_Ref.Progress = 0;
                    Charge_Player(Craft_Ref.Cost, (int)Math.Floor(Cost_Limit));
                }
                // After charging, if any ingredient can no longer pay for one more batch, switch
                // back to the first resource panel. Otherwise the bar would keep filling and
                // resetting with nothing made.
                foreach ((string Ingredient, double Need_Amt) in Craft_Ref.Cost)
                {
                    if (My_Resources.TryGetValue(Ingredient, out Resource R))
                    {
                        Usable_Amount = R.Amount;
                    }
                    else
                    {
                        Usable_Amount = My_Crafts[Ingredient].Amount; //Need value of resource item being crafted
                    }
                    if (Usable_Amount < Need_Amt)
                    {
                        Resource_Switch(Resource_Panel_Names[0]);
                    }
                }
            }
        }

        if (Active_Construct != null)
        {
            Construct_Ref = My_Constructs[Active_Construct];
            Construct_Ref.Progress = Construct_Ref.Progress + .05 / Construct_Ref.Difficulty * Skill_Mult;
            if (Construct_Ref.Progress >= 1)
            {
                Bar_Overflow = Construct_Ref.Progress;
                Cost_Limit = double.MaxValue;
                foreach ((string Ingredient, double Need_Amt) in Construct_Ref.Cost)
                {
                    if (My_Resources.TryGetValue(Ingredient, out Resource R))
                    {
                        Usable_Amount = R.Amount;
                    }
                    else
                    {
                        Usable_Amount = My_Crafts[Ingredient].Amount; //Need value of resource item being crafted
                    }
                    if (Cost_Limit > Usable_Amount / Need_Amt)
                    {
                        Cost_Limit = Usable_Amount / Need_Amt;
                    }
                    // Remaining room under Construct_Limit also caps the batches: Mine Entrance at
                    // Amount 4 of 5 gets at most 1, however much stock there is. The clamp runs
                    // after each ingredient's ratio, so the result is the smaller of the
                    // ingredient minimum and the room left.
                    if (Cost_Limit > Construct_Ref.Construct_Limit - Construct_Ref.Amount)
                    {
                        Cost_Limit = Construct_Ref.Construct_Limit - Construct_Ref.Amount;
                    }
                }
                // Same award-or-truncate choice as for crafts. With the cap at 1 and progress 1.1,
                // the else branch makes 1, charges 1 batch and resets the bar; Completion then
                // removes the panel later in this step.
                if (Cost_Limit > Bar_Overflow)
                {
                    Construct_Ref.Amount = Construct_Ref.Amount + Math.Floor(Bar_Overflow);
                    Construct_Ref.Progress = Construct_Ref.Progress - Math.Floor(Bar_Overflow);
                    Charge_Player(Construct_Ref.Cost, (int)Math.Floor(Bar_Overflow));
                }
                else
                {
                    Construct_Ref.Amount = Construct_Ref.Amount + Math.Floor(Cost_Limit);
                    Construct_Ref.Progress = 0;
                    Charge_Player(Construct_Ref.Cost, (int)Math.Floor(Cost_Limit));
                }
                // Same shortage check as for crafts, falling back to the first resource when any
                // ingredient can no longer cover a batch.
                foreach ((string Ingredient, double Need_Amt) in Construct_Ref.Cost)
                {
                    if (My_Resources.TryGetValue(Ingredient, out Resource R))
                    {
                        Usable_Amount = R.Amount;
                    }
                    else
                    {
                        Usable_Amount = My_Crafts[Ingredient].Amount; //Need value of resource item being crafted
                    }
                    if (Usable_Amount < Need_Amt)
                    {
                        Resource_Switch(Resource_Panel_Names[0]);
                    }
                }
            }
        }

        if (Active_Skill != null)
        {
            // The active skill earns skill and soul progress with the same 0.05 x Skill_Mult step
            // but separate difficulties. From the defaults 10 and 60, a fresh skill at multiplier
            // 1 needs 200 steps per skill level and 1,200 per soul level.
            My_Skills[Active_Skill].Skill_Progress = My_Skills[Active_Skill].Skill_Progress + .05 / My_Skills[Active_Skill].Skill_Difficulty * Skill_Mult;
            My_Skills[Active_Skill].Soul_Progress = My_Skills[Active_Skill].Soul_Progress + .05 / My_Skills[Active_Skill].Soul_Difficulty * Skill_Mult;
            // Each whole level gained compounds Skill_Difficulty by 10% and Skill_Bonus by 5%. The
            // first level-up takes a skill to level 2, difficulty 11 and bonus 1.05, and that
            // bonus feeds into the next step's Skill_Mult.
            if (My_Skills[Active_Skill].Skill_Progress >= 1)
            {
                Bar_Overflow = My_Skills[Active_Skill].Skill_Progress;
                My_Skills[Active_Skill].Skill_Level = My_Skills[Active_Skill].Skill_Level + (int)Math.Floor(Bar_Overflow);
                My_Skills[Active_Skill].Skill_Progress = My_Skills[Active_Skill].Skill_Progress - Math.Floor(Bar_Overflow);
                My_Skills[Active_Skill].Skill_Difficulty = My_Skills[Active_Skill].Skill_Difficulty * Math.Pow(1.1, Math.Floor(Bar_Overflow));
                My_Skills[Active_Skill].Skill_Bonus = My_Skills[Active_Skill].Skill_Bonus * Math.Pow(1.05, Math.Floor(Bar_Overflow));
            }
            // Each soul level compounds Soul_Difficulty by 20%, so 60 becomes 72, and Soul_Pending
            // by 5%; the carried fraction works the same way as for skill levels.
            if (My_Skills[Active_Skill].Soul_Progress >= 1)
            {
                Bar_Overflow = My_Skills[Active_Skill].Soul_Progress;
                My_Skills[Active_Skill].Soul_Level = My_Skills[Active_Skill].Soul_Level + (int)Math.Floor(Bar_Overflow);
                My_Skills[Active_Skill].Soul_Progress = My_Skills[Active_Skill].Soul_Progress - Math.Floor(Bar_Overflow);
                My_Skills[Active_Skill].Soul_Difficulty = My_Skills[Active_Skill].Soul_Difficulty * Math.Pow(1.2, Math.Floor(Bar_Overflow));
                My_Skills[Active_Skill].Soul_Pending = My_Skills[Active_Skill].Soul_Pending * Math.Pow(1.05, Math.Floor(Bar_Overflow));
            }
        }

        //UNLOCK AND DUPLICATION CHECK
        foreach ((string Name, Resource Res) in My_Resources)
        {
            // Unlock pass: a true Requirements marks the item unlocked and builds its panel, and
            // because each rule tests !IsUnlocked it fires once. Groups run resources, crafts,
            // constructs, then skills, so an unlock here is visible to rules checked later in the
            // same step; Leaves unlocking lets Gathering unlock in the same call.
            if(Res.Requirements())
            {
                Res.IsUnlocked = true;
                Instantiate_Resource(Name);
            }
        }
        // Iterate over a copy because UnInstantiate_Resource removes names from this list inside
        // the loop. Sticks and Rocks disappear once both Wood and Stone are unlocked, while Leaves
        // keeps the default Completion and its panel stays.
        foreach (string PanelName in Resource_Panel_Names.ToList())
        {
            if (My_Resources[PanelName].Completion())
            {
                UnInstantiate_Resource(PanelName);
            }
        }

        foreach ((string Name, Craft Crf) in My_Crafts)
        {
            if (Crf.Requirements())
            {
                Crf.IsUnlocked = true;
                Instantiate_Craft(Name);
            }
        }
        // Copy for the same reason as above; a craft with a Completion rule loses its panel when
        // the named construct completes, for example Charcoal after Store Charcoal.
        foreach (string PanelName in Craft_Panel_Names.ToList())
        {
            if (My_Crafts[PanelName].Completion())
            {
                UnInstantiate_Craft(PanelName);
            }
        }

        foreach ((string Name, Construct Con) in My_Constructs)
        {
            if (Con.Requirements())
            {
                Con.IsUnlocked = true;
                Instantiate_Construct(Name);
            }
        }
        // Removing a finished construct's panel also applies its Removals, so craft costs change
        // before the next step's production runs.
        foreach (string PanelName in Construct_Panel_Names.ToList())
        {
            if (My_Constructs[PanelName].Completion())
            {
                UnInstantiate_Construct(PanelName);
            }
        }

        // Skill panels are only ever added here; nothing in this class removes them.
        foreach ((string Name, Skill Skl) in My_Skills)
        {
            if (Skl.Requirements())
            {
                Skl.IsUnlocked = true;
                Instantiate_Skill(Name);
            }
        }
    }

    //RESOURCE PANEL SETUP
    //RESOURCE PANEL INSTANTIATE AND BUTTON SETUP
    public void Instantiate_Resource(string Name)
    {
        // Clone under the scroll content with worldPositionStays false, so the panel takes the
        // content's local space instead of keeping the prefab's world position.
        GameObject prefab = Instantiate(List_prefab, Production_Window.content, false);
        RectTransform rt = prefab.GetComponent<RectTransform>();
        // Read the prefab's width before re-anchoring. With anchorMin equal to anchorMax,
        // sizeDelta is the full size, so writing this width back keeps the panel as wide as the
        // prefab.
        float scrollViewWidth = rt.rect.width;
        rt.anchorMin = new Vector2(.5f, 1);
        rt.anchorMax = new Vector2(.5f, 1);
        rt.pivot = new Vector2(.5f, 1);
        // A top-centre anchor and pivot make the Y offset the panel's top edge below the content
        // top: the first panel goes at 0, the second at -60, the third at -120.
        rt.anchoredPosition = new Vector2(0, Resource_ScrollView_Position);
        rt.sizeDelta = new Vector2(scrollViewWidth, rt.sizeDelta.y);
        Resource_ScrollView_Position = Resource_ScrollView_Position - Resource_Panel_Distance;
        // Grow the content to the total stacked height, 180 after three panels, so the ScrollRect
        // can reach the last one; ForceUpdateCanvases applies the layout change at once.
        Production_Window.content.sizeDelta = new Vector2(Production_Window.content.sizeDelta.x, -Resource_ScrollView_Position);
        Canvas.ForceUpdateCanvases();
        // Each button captures its own Name, so a click switches production to that resource.
        prefab.GetComponentInChildren<Button>().onClick.AddListener(() => Resource_Switch(Name));
        // The label is the descendant object named Label, found even if inactive; without one,
        // FindComponentByName returns null and setting text throws.
        FindComponentByName<Text>(prefab, "Label").text = Name;
        // Leaves becomes active as soon as its panel exists, which starts production; no other
        // resource is selected automatically.
        if (Name == "Leaves")
        {
            Active_Resource = "Leaves";
        }
        prefab.GetComponent<Resource_Panel_Script>().ResName = Name;
        // The three adds must stay together so the same index refers to one panel in every list.
        Resource_Panels.Add(prefab);
        Resource_Panel_Rects.Add(rt);
        Resource_Panel_Names.Add(Name);

    }
    public void UnInstantiate_Resource(string name)
    {
        // The name must have a panel: IndexOf returns -1 otherwise and the list accesses below
        // throw.
        int i = Resource_Panel_Names.IndexOf(name);
        GameObject prefab = Resource_Panels[i];
        Resource_Panels.RemoveAt(i);
        Resource_Panel_Rects.RemoveAt(i);
        Resource_Panel_Names.RemoveAt(i);
        // The panel is already out of the lists, so the rest of this method never touches it,
        // though Destroy only removes the object at the end of the frame.
        Destroy(prefab);
        // Shift every later panel up one slot to close the gap: removing the second of four moves
        // the third from -120 to -60 and the fourth from -180 to -120.
        for (int j = i; j < Resource_Panel_Rects.Count; j++)
        {
            Resource_Panel_Rects[j].anchoredPosition = Resource_Panel_Rects[j].anchoredPosition + new Vector2(0, Resource_Panel_Distance);
        }
        // Give back one slot of content height to match the shift.
        Resource_ScrollView_Position = Resource_ScrollView_Position + Resource_Panel_Distance;
        Production_Window.content.sizeDelta = new Vector2(Production_Window.content.sizeDelta.x, -Resource_ScrollView_Position);
        Canvas.ForceUpdateCanvases();
        // Return to the first remaining resource; this also cancels any active craft or construct.
        Resource_Switch(Resource_Panel_Names[0]);
    }
    /// <summary>
    /// Makes a resource the active item and clears the others; no affordability check, because
    /// gathering has no cost.
    /// </summary>
    private void Resource_Switch(string ResName)
    {
        Active_Craft = null;
        Active_Construct = null;
        Active_Resource = ResName;


    }
    /// <summary>
    /// Read accessors by name; an unknown name throws KeyNotFoundException from the dictionary
    /// indexer.
    /// </summary>
    public double Return_Resource_Amount(string ResName)
    {
        return My_Resources[ResName].Amount;
    }
    public double Return_Resource_Progress(string ResName)
    {
        return My_Resources[ResName].Progress;
    }

    //CRAFT PANEL SETUP
    //CRAFT PANEL INSTANTIATE AND BUTTON SETUP
    public void Instantiate_Craft(string Name)
    {
        // Same layout steps as Instantiate_Resource, in the craft scroll view; unlike Leaves, no
        // craft is selected automatically.
        GameObject prefab = Instantiate(Craft_prefab, Craft_Window.content, false);
        RectTransform rt = prefab.GetComponent<RectTransform>();
        float scrollViewWidth = rt.rect.width;
        rt.anchorMin = new Vector2(.5f, 1);
        rt.anchorMax = new Vector2(.5f, 1);
        rt.pivot = new Vector2(.5f, 1);
        rt.anchoredPosition = new Vector2(0, Craft_ScrollView_Position);
        rt.sizeDelta = new Vector2(scrollViewWidth, rt.sizeDelta.y);
        Craft_ScrollView_Position = Craft_ScrollView_Position - Craft_Panel_Distance;
        Craft_Window.content.sizeDelta = new Vector2(Craft_Window.content.sizeDelta.x, -Craft_ScrollView_Position);
        Canvas.ForceUpdateCanvases();
        prefab.GetComponentInChildren<Button>().onClick.AddListener(() => Craft_Switch(Name));
        FindComponentByName<Text>(prefab, "Label").text = Name;
        prefab.GetComponent<Craft_Panel_Script>().CraftName = Name;
        Craft_Panels.Add(prefab);
        Craft_Panel_Rects.Add(rt);
        Craft_Panel_Names.Add(Name);

    }
    public void UnInstantiate_Craft(string name)
    {
        int i = Craft_Panel_Names.IndexOf(name);
        GameObject prefab = Craft_Panels[i];
        Craft_Panels.RemoveAt(i);
        Craft_Panel_Rects.RemoveAt(i);
        Craft_Panel_Names.RemoveAt(i);
        Destroy(prefab);
        for (int j = i; j < Craft_Panel_Rects.Count; j++)
        {
            Craft_Panel_Rects[j].anchoredPosition = Craft_Panel_Rects[j].anchoredPosition + new Vector2(0, Craft_Panel_Distance);
        }
        Craft_ScrollView_Position = Craft_ScrollView_Position + Craft_Panel_Distance;
        Craft_Window.content.sizeDelta = new Vector2(Craft_Window.content.sizeDelta.x, -Craft_ScrollView_Position);
        Canvas.ForceUpdateCanvases();
        // Removing any craft panel resets production to the first resource, whatever item was
        // active.
        Resource_Switch(Resource_Panel_Names[0]);
    }
    /// <summary>
    /// Leaves the current activity running and returns early if any ingredient is below one batch;
    /// Rope with 9 Leaves is ignored. An empty Cost passes straight through to the switch.
    /// </summary>
    private void Craft_Switch(string CraftName)
    {
        foreach ((string Ingredient, double Amt_Needed) in My_Crafts[CraftName].Cost)
        {
            if (My_Resources.TryGetValue(Ingredient, out Resource R))
            {
                Usable_Amount = R.Amount;
            }
            else
            {
                Usable_Amount = My_Crafts[Ingredient].Amount; //Need value of resource item being crafted
            }
            if (Usable_Amount < Amt_Needed)
            {
                return;
            }
        }
        Active_Resource = null;
        Active_Construct = null;
        Active_Craft = CraftName;
    }
    /// <summary>
    /// Read accessors for crafts by name; unknown names throw.
    /// </summary>
    public double Return_Craft_Amount(string CraftName)
    {
        return My_Crafts[CraftName].Amount;
    }
    public double Return_Craft_Progress(string CraftName)
    {
        return My_Crafts[CraftName].Progress;
    }

    //CONSTRUCT PANEL SETUP
    //CONSTRUCT PANEL INSTANTIATE AND BUTTON SETUP
    public void Instantiate_Construct(string Name)
    {
        // Same layout steps as Instantiate_Resource, in the construct scroll view.
        GameObject prefab = Instantiate(Construct_prefab, Construct_Window.content, false);
        RectTransform rt = prefab.GetComponent<RectTransform>();
        float scrollViewWidth = rt.rect.width;
        rt.anchorMin = new Vector2(.5f, 1);
        rt.anchorMax = new Vector2(.5f, 1);
        rt.pivot = new Vector2(.5f, 1);
        rt.anchoredPosition = new Vector2(0, Construct_ScrollView_Position);
        rt.sizeDelta = new Vector2(scrollViewWidth, rt.sizeDelta.y);
        Construct_ScrollView_Position = Construct_ScrollView_Position - Construct_Panel_Distance;
        Construct_Window.content.sizeDelta = new Vector2(Construct_Window.content.sizeDelta.x, -Construct_ScrollView_Position);
        Canvas.ForceUpdateCanvases();
        prefab.GetComponentInChildren<Button>().onClick.AddListener(() => Construct_Switch(Name));
        FindComponentByName<Text>(prefab, "Label").text = Name;
        prefab.GetComponent<Construct_Panel_Script>().ConstructName = Name;
        Construct_Panels.Add(prefab);
        Construct_Panel_Rects.Add(rt);
        Construct_Panel_Names.Add(Name);

    }
    public void UnInstantiate_Construct(string name)
    {
        int i = Construct_Panel_Names.IndexOf(name);
        GameObject prefab = Construct_Panels[i];
        Construct_Panels.RemoveAt(i);
        Construct_Panel_Rects.RemoveAt(i);
        Construct_Panel_Names.RemoveAt(i);
        Destroy(prefab);
        for (int j = i; j < Construct_Panel_Rects.Count; j++)
        {
            Construct_Panel_Rects[j].anchoredPosition = Construct_Panel_Rects[j].anchoredPosition + new Vector2(0, Construct_Panel_Distance);
        }
        Construct_ScrollView_Position = Construct_ScrollView_Position + Construct_Panel_Distance;
        Construct_Window.content.sizeDelta = new Vector2(Construct_Window.content.sizeDelta.x, -Construct_ScrollView_Position);
        Canvas.ForceUpdateCanvases();
        Resource_Switch(Resource_Panel_Names[0]);
        // Once the panel is gone, each name in Removals is deleted from every craft's Cost.
        // Dictionary.Remove on a missing key just returns false, so crafts without that ingredient
        // are unaffected, and construct costs are left as they are.
        if (My_Constructs[name].Removals != null)
        {
            foreach (string Thing_Removed in My_Constructs[name].Removals)
            {
                foreach (Craft crafts in My_Crafts.Values)
                {
                    crafts.Cost.Remove(Thing_Removed);
                }
            }
        }
    }
    /// <summary>
    /// Same affordability gate as Craft_Switch, applied to the construct's cost table; on success
    /// it clears the other two active names.
    /// </summary>
    private void Construct_Switch(string ConstructName)
    {
        foreach ((string Ingredient, double Amt_Needed) in My_Constructs[ConstructName].Cost)
        {
            if (My_Resources.TryGetValue(Ingredient, out Resource R))
            {
                Usable_Amount = R.Amount;
            }
            else
            {
                Usable_Amount = My_Crafts[Ingredient].Amount; //Need value of resource item being crafted
            }
            if (Usable_Amount < Amt_Needed)
            {
                return;
            }
        }
        Active_Resource = null;
        Active_Craft = null;
        Active_Construct = ConstructName;
    }
    /// <summary>
    /// Read accessors for constructs by name; unknown names throw.
    /// </summary>
    public double Return_Construct_Amount(string ConstructName)
    {
        return My_Constructs[ConstructName].Amount;
    }
    public double Return_Construct_Progress(string ConstructName)
    {
        return My_Constructs[ConstructName].Progress;
    }

    //SKILL PANEL SETUP
    //SKILL PANEL INSTANTIATE AND BUTTON SETUP
    public void Instantiate_Skill(string Name)
    {
        // Skill panels are laid out in a grid rather than a list and are not stored, so they are
        // never moved or removed.
        GameObject prefab = Instantiate(Skill_prefab, Skill_Window.content, false);
        RectTransform rt = prefab.GetComponent<RectTransform>();
        float scrollViewWidth = rt.rect.width;
        rt.anchorMin = new Vector2(.5f, 1);
        rt.anchorMax = new Vector2(.5f, 1);
        rt.pivot = new Vector2(.5f, 1);
        rt.anchoredPosition = new Vector2(Skill_x, Skill_y);
        rt.sizeDelta = new Vector2(scrollViewWidth, rt.sizeDelta.y);
        // Advance one column. The X sequence is -739.5, -369.5, 0.5, 370.5, 740.5; the next step,
        // 1110.5, wraps to a new row 60 lower, so each row holds five skills.
        Skill_x = Skill_x + 370;
        if (Skill_x > 800)
        {
            Skill_x = -739.5f;
            Skill_y = Skill_y - 60;
        }
        // The name label is looked up by the child name Skill_Name, not Label.
        FindComponentByName<Text>(prefab, "Skill_Name").text = Name;
        prefab.GetComponent<Skill_Panel_Script>().SkillName = Name;
    }
    /// <summary>
    /// Level and progress accessors by skill name; unknown names throw.
    /// </summary>
    public int Return_Skill_Level(string SkillName)
    {
        return My_Skills[SkillName].Skill_Level;
    }
    public int Return_Soul_Level(string SkillName)
    {
        return My_Skills[SkillName].Soul_Level;
    }
    public double Return_Skill_Progress(string SkillName)
    {
        return My_Skills[SkillName].Skill_Progress;
    }
    public double Return_Soul_Progress(string SkillName)
    {
        return My_Skills[SkillName].Soul_Progress;
    }

    //HOVER SCREEN SET UP
    //Return Costs
    public Dictionary<string, double> Return_Costs(string Name)
    {
        // Crafts take precedence over constructs for a shared name, and a name in neither table
        // throws. The returned dictionary is the live cost table: it reflects Removals, and any
        // change a caller makes alters what is charged.
        if (My_Crafts.TryGetValue(Name, out Craft Item))
        {
            return Item.Cost;
        }
        else
        {
            return My_Constructs[Name].Cost;
        }
        
    }
    public Dictionary<string, double> Return_Effects(string Name)
    {
        // Valid only for construct names. The result always holds Max, the construct limit,
        // followed by each skill effect; Union compares whole key/value pairs and the Dictionary
        // constructor copies them, so each call returns a new dictionary.
        Dictionary<string, double> Effects = new Dictionary<string, double>
        {
            {
                "Max",
                My_Constructs[Name].Construct_Limit
            }
        };
        if (My_Constructs[Name].Skill_Effects != null)
        {
            return new Dictionary<string, double>(Effects.Union(My_Constructs[Name].Skill_Effects));
        }
        else
        {
            return Effects;
        }

    }
    /// <summary>
    /// Subtracts cost x Times_Charged from each ingredient, looked up as a resource first and then
    /// as a craft; Times_Charged 0 changes nothing.
    /// </summary>
    private void Charge_Player(Dictionary<string, double> Costs, int Times_Charged)
    {
        foreach (KeyValuePair<string, double> Charge in Costs)
        {
            if (My_Resources.TryGetValue(Charge.Key, out Resource R))
            {
                R.Amount = R.Amount - Charge.Value * Times_Charged;
            }
            else
            {
                My_Crafts[Charge.Key].Amount = My_Crafts[Charge.Key].Amount - Charge.Value * Times_Charged; //Need value of resource item being crafted
            }
        }
    }

    //Find Object by Name
    public My_Type FindComponentByName<My_Type>(GameObject obj, string name) where My_Type : Component
    {
        // Searches the object and all its descendants, inactive ones included, and returns the
        // first component whose GameObject name matches exactly, or null when none does.
        foreach (My_Type component in obj.GetComponentsInChildren<My_Type>(true))
        {
            if (component.gameObject.name == name)
            {
                return component;
            }
        }
        return null;
    }

    /// <summary>
    /// Per-resource state: Amount is whole units held, Progress the fraction toward the next unit
    /// (below 1 after each step), and Difficulty the divisor in the progress step.
    /// </summary>
    [Serializable]
    public class Resource
    {
        public bool IsUnlocked;
        public double Difficulty;
        public double Progress;
        public double Amount;
        public string Skill;
        public Func<bool> Requirements;
        /// <summary>
        /// Defaults to never complete, so a resource without its own rule keeps its panel for good.
        /// </summary>
        public Func<bool> Completion = (() => false);
    }

    /// <summary>
    /// Same shape as Resource, plus Cost, the amount of each ingredient used per unit crafted.
    /// </summary>
    [Serializable]
    public class Craft
    {
        public bool IsUnlocked;
        public double Difficulty;
        public double Progress;
        public double Amount;
        public string Skill;
        public Func<bool> Requirements;
        public Func<bool> Completion = (() => false);
        /// <summary>
        /// Construct Removals change this dictionary at runtime, deleting ingredient entries.
        /// </summary>
        public Dictionary<string, double> Cost;
    }

    //Craft with limit
    [Serializable]
    public class Construct
    {
        public bool IsUnlocked;
        public double Difficulty;
        public double Progress;
        public double Amount;
        public string Skill;
        public Func<bool> Requirements;
        /// <summary>
        /// No default here, unlike Resource and Craft; every construct built in Start sets its own
        /// rule.
        /// </summary>
        public Func<bool> Completion;
        public Dictionary<string, double> Cost;
        /// <summary>
        /// Maximum Amount; each batch award is capped at Construct_Limit - Amount, and Completion
        /// compares Amount against this value.
        /// </summary>
        public double Construct_Limit;
        /// <summary>
        /// Maps a skill name, or All, to a multiplier; null when the construct affects no skill,
        /// which FixedUpdate and Return_Effects both check for.
        /// </summary>
        public Dictionary<string, double> Skill_Effects;
        public Dictionary<string, double> Magic_Effects;
        /// <summary>
        /// Ingredient names removed from every craft's Cost when this construct completes; null for
        /// most constructs.
        /// </summary>
        public List<string> Removals;
    }

    /// <summary>
    /// Levels start at 1, bonuses at 1.0, and difficulties at 10 for skill and 60 for soul;
    /// FixedUpdate compounds these on each level-up.
    /// </summary>
    [Serializable]
    public class Skill
    {
        public bool IsUnlocked;
        public double Skill_Progress;
        public double Soul_Progress;
        public double Skill_Difficulty = 10;
        public double Soul_Difficulty = 60;
        public int Skill_Level = 1;
        public int Soul_Level = 1;
        /// <summary>
        /// Multiplies Skill_Mult for every item that uses this skill; it grows 5% per skill level.
        /// </summary>
        public double Skill_Bonus = 1;
        public double Soul_Bonus = 1;
        public double Soul_Pending = 1;
        public Func<bool> Requirements;
    }
}
