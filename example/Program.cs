// The example plays the engine's part: it registers the scenes (built in code, as a Unity scene
// file would hold them), loads scene 0, runs the frames and turns typed commands into taps.
// Commands read from standard input: tap NAME, wait SECONDS, press KEY, offer PRODUCT PRICEFACTOR
// COUNTFACTOR HOURS, show, quit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Game
{
    /// <summary>Registers the scenes in build order.</summary>
    public static void RegisterScenes()
    {
        SceneManager.Register(0, "Splash", SplashScene.Build);
        SceneManager.Register(1, "Main Menu", MainMenuScene.Build);
        SceneManager.Register(2, "GamePlay", GamePlayScene.BuildGamePlay);
        SceneManager.Register(3, "GamePlay Little Inida", KitchenIndia.BuildLittleIndia);
        SceneManager.Register(4, "GamePlay Dubai", KitchenArab.BuildDubai);
        SceneManager.Register(5, "GamePlay ThaiLand", KitchenArab.BuildThaiLand);
    }

    /// <summary>Starts the game afresh with its save folder, as the player opening the app.</summary>
    public static void Begin(string saveFolder)
    {
        Directory.CreateDirectory(saveFolder);
        Engine.Reset();
        Application.persistentDataPath = saveFolder;
        RegisterScenes();
        SceneManager.LoadScene(0);
        Engine.Step(1f);
    }

    /// <summary>Runs one typed command and returns what it prints; null for quit.</summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "tap":
                bool hit = Engine.Tap(arg);
                Engine.Frame();
                return hit ? "" : "nothing to tap at " + arg;
            case "wait":
                Engine.Step(Number(arg));
                return "";
            case "press":
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
                Engine.Frame();
                return "";
            case "offer":
                // offer PRODUCT PRICEFACTOR COUNTFACTOR HOURS: the offers server delivers a special offer.
                string[] o = arg.Split(' ');
                GameOfWhales.DeliverOffer(new SpecialOffer { id = o[0], product = o[0], priceFactor = Number(o[1]), countFactor = Number(o[2]),
                    finishedTime = DateTimeOffset.UtcNow.AddHours(Number(o[3])).ToUnixTimeMilliseconds() });
                Engine.Frame();
                return "";
            case "show":
                return Show();
            case "quit":
                return null;
            case "":
                return "";
        }
        return "unknown command: " + words[0];
    }

    static float Number(string text)
    {
        return float.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The active texts, what each waiting customer orders (the order icons, named as the items
    /// the player taps), then the coin, gem, energy and level figures.
    /// </summary>
    public static string Show()
    {
        StringBuilder sb = new StringBuilder();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (text.enabled && !string.IsNullOrEmpty(text.text))
                sb.AppendLine(text.gameObject.name + ": " + text.text);
        }
        Dictionary<string, string> items = new Dictionary<string, string>();
        foreach (TappingItems item in UnityEngine.Object.FindObjectsOfType<TappingItems>())
            if (item.nameOfItem != null && !item.name.EndsWith("(Clone)"))
                items[item.nameOfItem] = item.gameObject.name;
        foreach (Customer customer in UnityEngine.Object.FindObjectsOfType<Customer>())
            for (int i = 0; i < customer.orderID.Count && i < customer.orders.Length; i++)
                if (customer.orders[i].activeSelf)
                    sb.AppendLine(customer.gameObject.name + " orders " + string.Join(" + ", ProductsGame.instance.getIngridientsList(customer.orderID[i])
                        .ConvertAll(name => items.ContainsKey(name) ? items[name] : name)));
        sb.AppendLine("coins " + PlayerPrefs.GetInt(GameConstants.totalCoins) + ", gems " + PlayerPrefs.GetInt(GameConstants.totalGems)
            + ", energy " + PlayerPrefs.GetInt(GameConstants.totalEnergy) + ", level " + PlayerPrefs.GetInt(GameConstants.levelNumber));
        return sb.ToString();
    }

    static void Main(string[] args)
    {
        string save = args.Length > 1 && args[0] == "--save" ? args[1] : Path.Combine(Environment.CurrentDirectory, "save");
        Begin(save);
        Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name + ". Commands: tap NAME, wait SECONDS, press KEY, offer PRODUCT PRICEFACTOR COUNTFACTOR HOURS, show, quit");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = Run(line);
            if (output == null)
                break;
            Console.Write(output.Length > 0 && !output.EndsWith("\n") ? output + "\n" : output);
        }
    }
}
