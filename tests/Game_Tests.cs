/*
 * Drives one Scene through its Step, Click, Hover and Leave calls, then checks the game in two
 * ways: through its Logic queries, and through the text that Show prints. Helpers wrap the common
 * moves. Step_Until advances one step at a time until a condition holds. Gather and Construct
 * click a panel and step until an amount is reached. Line and Labels read Show's output, picking a
 * panel's line by its two-space indent and "Name |" prefix, or the labels listed under a window
 * heading.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The game played through the example's scene; one class, as the engine stand-in's scene is one at a time
public class Game_Tests
{
    /// <summary>
    /// xUnit builds a new class instance for each Fact, so every test starts from a fresh Scene.
    /// </summary>
    private readonly Scene Game = new Scene();

    private double Amount(string Name) => Game.Logic.Return_Resource_Amount(Name);

    // The panel's line on the screen, or null when no panel shows Name
    private string Line(string Name) =>
        Game.Show().Split(Environment.NewLine).FirstOrDefault(L => L.StartsWith("  " + Name + " |"));

    private void Step_Until(Func<bool> Done)
    {
        // Done is checked before each step, so a condition that is already true costs no step.
        for (int i = 0; !Done(); i++)
        {
            // The cap turns a condition that never comes true into a failure instead of an endless
            // loop.
            Assert.True(i < 100000, "the game did not get there");
            Game.Step(1);
        }
    }

    private void Gather(string Name, double Wanted)
    {
        // Fails before any stepping if no panel shows Name.
        Assert.True(Game.Click(Name));
        Step_Until(() => Amount(Name) >= Wanted);
    }

    // What Crude Axe and Crude Pickaxe cost together, with two Axes' cost on hand
    private void Gather_For_Crude_Tools()
    {
        Game.Step(1);
        // 70 Leaves pays for the 7 Rope crafted next, at the 10 Leaves per Rope shown in Rope's
        // tooltip.
        Gather("Leaves", 70);
        Game.Click("Rope");
        Step_Until(() => Game.Logic.Return_Craft_Amount("Rope") >= 7);
        Gather("Sticks", 50);
        Gather("Rocks", 15);
    }

    private void Construct(string Name)
    {
        Assert.True(Game.Click(Name));
        Step_Until(() => Game.Logic.Return_Construct_Amount(Name) >= 1);
    }

    /// <summary>
    /// Skips to the "Window:" heading, takes the indented lines up to the next unindented one, and
    /// keeps each line's text before its first " | ", so panels come out in printed order.
    /// </summary>
    private string[] Labels(string Window) =>
        Game.Show().Split(Environment.NewLine).SkipWhile(L => L != Window + ":").Skip(1)
            .TakeWhile(L => L.StartsWith("  ")).Select(L => L.Split(" | ")[0].Trim()).ToArray();

    [Fact]
    public void Start_Shows_The_First_Panels_And_Gathers_Leaves()
    {
        Game.Step(2);
        Assert.Equal(new[] { "Leaves", "Sticks", "Rocks" }, Labels("Production_Window"));
        Assert.Equal(new[] { "Rope" }, Labels("Craft_Window"));
        Assert.Equal(new[] { "Crude Axe", "Crude Pickaxe" }, Labels("Construct_Window"));
        Assert.Equal(new[] { "Gathering", "Crafts" }, Labels("Skill_Window"));
        // Only Leaves shows progress after two steps, so gathering starts on Leaves without a
        // click, and one of the two steps adds nothing.
        Assert.Equal("  Leaves | 0 | 5%", Line("Leaves"));
        Assert.Equal("  Sticks | 0 | 0%", Line("Sticks"));
    }

    [Fact]
    public void Gather_Fills_The_Active_Bar_And_Click_Switches_Resource()
    {
        // At 5% a step a Leaf takes 20 steps, so 41 steps give 2 Leaves with an empty bar.
        Game.Step(41);
        Assert.Equal("  Leaves | 2 | 0%", Line("Leaves"));
        Game.Step(10);
        Assert.Equal("  Leaves | 2 | 50%", Line("Leaves"));
        Assert.True(Game.Click("Sticks"));
        Game.Step(40);
        // After the switch, Leaves keeps its amount and half-filled bar, and only Sticks advances.
        Assert.Equal("  Leaves | 2 | 50%", Line("Leaves"));
        Assert.Equal("  Sticks | 1 | 0%", Line("Sticks"));
    }

    [Fact]
    public void Craft_Charges_Its_Cost_And_Falls_Back_When_Short()
    {
        Game.Step(100);
        Assert.True(Game.Click("Rope"));
        // 100 steps leave 4 Leaves, too few for Rope's 10-Leaf cost, so the steps go back to
        // Leaves and the total rises to 7.
        Game.Step(50);
        Assert.Equal(7, Amount("Leaves"));
        Assert.Equal(0, Game.Logic.Return_Craft_Amount("Rope"));

        Gather("Leaves", 25);
        Game.Click("Rope");
        Step_Until(() => Game.Logic.Return_Craft_Amount("Rope") == 2);
        // 25 Leaves pay for two Rope at 10 each, leaving 5, which cannot pay for a third.
        Assert.Equal(5, Amount("Leaves"));
        Game.Step(50);
        Assert.Equal(2, Game.Logic.Return_Craft_Amount("Rope"));
        Assert.True(Amount("Leaves") > 5);
    }

    [Fact]
    public void Construct_Stops_At_Its_Limit_Is_Retired_And_Applies_Its_Effect()
    {
        Gather_For_Crude_Tools();
        Construct("Crude Axe");
        Assert.Equal(1, Game.Logic.Return_Construct_Amount("Crude Axe"));
        Assert.Equal(0, Game.Logic.Return_Construct_Progress("Crude Axe"));
        // Crude Axe's cost of 20 Sticks, 2 Rope and 5 Rocks is taken from the 50, 7 and 15
        // gathered.
        Assert.Equal(30, Amount("Sticks"));
        Assert.Equal(5, Game.Logic.Return_Craft_Amount("Rope"));
        Assert.Equal(10, Amount("Rocks"));
        Game.Step(1);
        Assert.Null(Line("Crude Axe"));
        Assert.Equal(new[] { "Crude Pickaxe", "Simple Table", "Basket", "Wooden Bucket" }, Labels("Construct_Window"));
        Assert.True(Game.Click("Wood"));
        Game.Step(1);
        // 0.05 / 10 * 1.5 = 0.0075, the Wood bar after one step with the Axe's Chopping effect of
        // 1.5.
        Assert.Equal(.05 / 10 * 1.5, Game.Logic.Return_Resource_Progress("Wood"), 9);
    }

    [Fact]
    public void Skill_And_Soul_Levels_Rise_As_Their_Bars_Fill()
    {
        Game.Step(101);
        Assert.Equal("  Gathering | 1 | 1 | 50% | 8%", Line("Gathering"));
        Game.Step(100);
        Assert.StartsWith("  Gathering | 2 | 1 |", Line("Gathering"));
        Step_Until(() => Game.Logic.Return_Soul_Level("Gathering") == 2);
        // By the time Soul level first reaches 2, the skill level reads 5.
        Assert.StartsWith("  Gathering | 5 | 2 |", Line("Gathering"));
        // Crafts was never used, so it stays at level 1 with empty bars.
        Assert.Equal("  Crafts | 1 | 1 | 0% | 0%", Line("Crafts"));
    }

    [Fact]
    public void Progression_Unlocks_New_Panels_And_Retires_Old_Ones()
    {
        Gather_For_Crude_Tools();
        Construct("Crude Axe");
        Construct("Crude Pickaxe");
        Game.Step(1);
        Assert.Equal(new[] { "Leaves", "Wood", "Stone" }, Labels("Production_Window"));
        Assert.Equal(new[] { "Rope", "Wooden Beams" }, Labels("Craft_Window"));
        Assert.Equal(new[] { "Gathering", "Crafts", "Chopping", "Mining" }, Labels("Skill_Window"));
        // Panels stack 60 apart, downward from 0, with no gap left where a retired panel stood.
        Assert.Equal(new float[] { 0, -60, -120 },
            Game.Logic.Production_Window.content.Cast<RectTransform>().Select(P => P.anchoredPosition.y));
        // the content fits its panels after a removal
        Assert.Equal(180, Game.Logic.Production_Window.content.sizeDelta.y);
    }

    [Fact]
    public void Hover_Shows_Costs_And_Effects_And_Leave_Hides_Them()
    {
        Game.Step(2);
        Assert.True(Game.Hover("Rope"));
        Assert.True(Game.Hover("Crude Axe"));
        Assert.Equal("  Rope | 0 | 0% | [Leaves: 10]", Line("Rope"));
        Assert.Equal("  Crude Axe | 0 | 0% | [Sticks: 20, Rope: 2, Rocks: 5] | [Max: 1, Chopping: 1.5]", Line("Crude Axe"));
        // filled again, the tooltips show each line once
        GameObject Axe = Game.Logic.Construct_Window.content.Cast<Transform>().First().gameObject;
        // Both scripts are found on the child named "Button (Legacy)" of the first construct
        // panel, Crude Axe.
        Game.Logic.FindComponentByName<Requirements_Info_Script>(Axe, "Button (Legacy)").Modify_Info_Panel();
        Game.Logic.FindComponentByName<Effects_Info_Script>(Axe, "Button (Legacy)").Modify_Info_Panel();
        Assert.Equal("  Crude Axe | 0 | 0% | [Sticks: 20, Rope: 2, Rocks: 5] | [Max: 1, Chopping: 1.5]", Line("Crude Axe"));
        Assert.True(Game.Leave("Rope"));
        Assert.True(Game.Leave("Crude Axe"));
        Assert.DoesNotContain("[", Game.Show());
        // Hover returns false for a name that no panel shows.
        Assert.False(Game.Hover("Nothing"));
    }

    // Rules that the jobs rest on

    [Fact]
    public void Partly_Paid_Craft_Resets_Progress_And_Falls_Back_To_First_Resource()
    {
        Game.Step(1);
        // Stops at exactly 10 Leaves, the cost of one Rope.
        Step_Until(() => Amount("Leaves") == 10);
        Game.Click("Rope");
        Step_Until(() => Game.Logic.Return_Craft_Amount("Rope") == 1);
        Assert.Equal(0, Game.Logic.Return_Craft_Progress("Rope"));
        // Paying empties Leaves, and with nothing left the next step goes to Leaves again.
        Assert.Equal(0, Amount("Leaves"));
        Game.Step(1);
        Assert.True(Game.Logic.Return_Resource_Progress("Leaves") > 0);
    }

    [Fact]
    public void Gain_Grows_By_Skill_Level_And_Only_By_Effects_Of_Its_Own_Skill()
    {
        Gather_For_Crude_Tools();
        Construct("Crude Axe");
        Game.Click("Leaves");
        Game.Step(1);
        double Before = Game.Logic.Return_Resource_Progress("Leaves");
        Game.Step(1);
        // Adding 1 and taking % 1 keeps the gain right if the bar wraps past full between the two
        // reads.
        double Gain = (Game.Logic.Return_Resource_Progress("Leaves") - Before + 1) % 1;
        // The gain grows by 1.05 per Gathering level above 1, and the Axe's Chopping 1.5 must not
        // touch Leaves.
        Assert.Equal(.05 * Math.Pow(1.05, Game.Logic.Return_Skill_Level("Gathering") - 1), Gain, 9);
    }

    [Fact]
    public void Amount_Switches_To_Exponent_Form_At_1000()
    {
        Game.Step(1);
        Step_Until(() => Amount("Leaves") == 999);
        Game.Step(1);
        Assert.StartsWith("  Leaves | 999 |", Line("Leaves"));
        Step_Until(() => Amount("Leaves") == 1000);
        Game.Step(1);
        // From 1000 the amount prints in exponent form with three decimals, here 1.000e03.
        Assert.StartsWith("  Leaves | 1.000e03 |", Line("Leaves"));
    }

    [Fact]
    public void Channeler_Doubles_Enchanting()
    {
        Game.Step(1);
        Assert.Equal(2, Game.Logic.Return_Effects("Channeler")["Enchanting"]);
    }
}
