// The engine's part for the game's scripts: builds each scene as its scene file would, reads a
// player's commands one a line, sends them to the scene and runs the frame clock.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// What each script's scene file says beyond its inspector fields: "child:parent" puts a field's
    /// object under another (a parent no field names is made), and "-name" starts it inactive.
    /// </summary>
    static readonly Dictionary<Type, string> layouts = new Dictionary<Type, string>
    {
        { typeof(Menu), "storepage:Pages helppage:Pages noadscosttext:storepage unlockallcosttext:storepage -Pages -helppage -ThemeSelection -storeblackbg -helpblackbg" },
        { typeof(LevelComplete), "titleimage:LCPage fullboard:LCPage nxtbtns:LCPage bonuscash:LCPage damagecash:LCPage totalcash:LCPage availablecash:LCPage damage:LCPage screenshot:LCPage doublereward:LCPage"
            + " sharetext:sharepopup ratetext:ratepopup pack1amt:shoppage pack2amt:shoppage pack3amt:shoppage pack4amt:shoppage pack5amt:shoppage -sharepopup -ratepopup -loading -storepage -shoppage" },
        { typeof(PurchaseChecr), "vehiclecost:Lockset videocount:Lockset totalcash:Lockset" },
    };

    public static void Main()
    {
        Start();
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            Run(line);
            Print();
        }
    }

    /// <summary>Opens the game on its first scene.</summary>
    public static void Start()
    {
        Engine.build = Build;
        SceneManager.LoadScene("Menu");
        Engine.EndFrame();
    }

    /// <summary>One player's command: "wait N", "vehicle NAME", "damage N", or a message with at most one argument.</summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1] : null;
        PurchaseChecr panel = UnityEngine.Object.FindObjectOfType<PurchaseChecr>();
        if (words[0] == "wait")
            Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture));
        else if (words[0] == "damage")
            RCC_CarControllerV3.VehicleDamagePoints = float.Parse(arg, CultureInfo.InvariantCulture);
        else if (words[0] == "vehicle" && panel)
        {
            PurchaseChecr.vname = arg;
            panel.gameObject.SetActive(false);
            panel.gameObject.SetActive(true);
        }
        else if (!Engine.Send(words[0], arg))
            Console.WriteLine("unknown command here: " + line);
        Engine.EndFrame();
    }

    static void Build(string scene)
    {
        List<GameObject> roots = new List<GameObject> { Add(typeof(AdsManager)), Add(typeof(Purchaser)) };
        if (scene == "Menu")
        {
            roots.Add(Add(typeof(Menu)));
        }
        else
        {
            new GameObject("RCCCanvas");
            new GameObject("BGMusic");
            new GameObject("Home").tag = "Home";
            foreach (Type t in new[] { typeof(LevelComplete), typeof(RCC_DashboardInputs), typeof(RCC_Camera), typeof(RVehicleStarter), typeof(EnterStartStunts), typeof(PurchaseChecr) })
                roots.Add(Add(t));
        }
        foreach (GameObject go in roots) go.SetActive(true);
    }

    /// <summary>
    /// An inactive object with the script, its public object fields filled with fresh objects
    /// named after the field, as the inspector would.
    /// </summary>
    static GameObject Add(Type script)
    {
        GameObject go = new GameObject(script.Name);
        go.SetActive(false);
        Component c = go.AddComponent(script);
        Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
        foreach (FieldInfo f in script.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            object value = Fill(f.FieldType, f.Name);
            if (value == null) continue;
            f.SetValue(c, value);
            if (value is GameObject) named[f.Name] = (GameObject) value;
            if (value is Component) named[f.Name] = ((Component) value).gameObject;
        }
        string layout;
        layouts.TryGetValue(script, out layout);
        foreach (string item in (layout ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = item.Split(':');
            if (item[0] == '-') named[item.Substring(1)].SetActive(false);
            else
            {
                if (!named.ContainsKey(pair[1])) named[pair[1]] = new GameObject(pair[1]);
                named[pair[0]].transform.parent = named[pair[1]].transform;
            }
        }
        return go;
    }

    static object Fill(Type type, string name)
    {
        if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
        {
            Array items = Array.CreateInstance(type.GetElementType(), 3);
            for (int i = 0; i < items.Length; i++) items.SetValue(Fill(type.GetElementType(), name + i), i);
            return items;
        }
        if (type == typeof(GameObject)) return new GameObject(name);
        if (type == typeof(Sprite)) return new Sprite { name = name };
        if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name).AddComponent(type);
        return null;
    }

    /// <summary>The scene's name, its active objects, and what each active Text shows.</summary>
    public static void Print()
    {
        List<GameObject> shown = Engine.objects.Where(g => g.activeInHierarchy).ToList();
        Console.WriteLine("[" + Application.loadedLevelName + "] " + string.Join(" ", shown.Select(g => g.name)));
        foreach (Text t in shown.Select(g => g.GetComponent<Text>()).Where(t => t))
            Console.WriteLine("  " + t.gameObject.name + ": " + t.text);
    }
}
