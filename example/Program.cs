using System;
using UnityEngine;

// Starts the game as Unity would: the menu, a click on "Play", frames until the time of the game has run out
// and the menu is back; then prints the menu's counters.
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        Engine.Frame();
        Engine.Frame();
        Engine.Click(GameObject.Find("Play"));
        bool played = false;
        for (int frame = 0; frame < 100000 && !(played && Application.loadedLevel == 0); frame++)
        {
            Engine.Frame();
            if (!played && Application.loadedLevel == 2)
            {
                played = true;
                Engine.Frame();
                Console.WriteLine("Game: record to beat " + Scenes.Get<NumbersCTRLonGUI>("MetersAchi").points + " m, "
                    + Scenes.Get<NumbersCTRLonGUI>("CoinsAchi").points + " coins");
            }
        }
        Engine.Frame();
        Console.WriteLine("Menu: meters " + Scenes.Get<NumbersCTRL>("Meters_counter").points
            + ", coins " + Scenes.Get<NumbersCTRL>("Coins_counter").points
            + ", best meters " + Scenes.Get<NumbersCTRL>("Meters_counter_best").points
            + ", best coins " + Scenes.Get<NumbersCTRL>("Coins_counter_best").points);
    }
}
