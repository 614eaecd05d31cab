using System;

// Plays the game from typed commands: a number of fixed steps, click NAME, hover NAME, leave NAME
Scene Game = new Scene();
string Line;
while ((Line = Console.ReadLine()) != null)
{
    string[] Words = Line.Trim().Split(' ', 2);
    string Name = Words.Length > 1 ? Words[1].Trim() : "";
    Func<string, bool> Command = Words[0] switch
    {
        "click" => Game.Click,
        "hover" => Game.Hover,
        "leave" => Game.Leave,
        _ => null
    };
    if (int.TryParse(Words[0], out int Steps))
        Game.Step(Steps);
    else if (Command == null)
        Console.WriteLine("Commands: a number of steps (50 a second), click NAME, hover NAME, leave NAME");
    else if (!Command(Name))
        Console.WriteLine("No panel shows " + Name);
    Console.Write(Game.Show());
}
