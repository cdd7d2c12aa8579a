// Stand-in for RimWorld and Unity, not the game: the types the mod calls and a host run by commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using RimWorld;
using UnityEngine;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Vector2, which has x and y fields, this stub has no fields at all.
    /// </summary>
    public struct Vector2
    {
    }

    public struct Rect
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3 { x = a.x - b.x, y = a.y - b.y, z = a.z - b.z };
    }
}

namespace RimWorld
{
    public class Faction
    {
        public static Faction OfPlayer = new Faction();
        public bool hostile;

        public bool HostileTo(Faction other) => other != this && (hostile || other.hostile);
    }
}

namespace Verse
{
    public class StaticConstructorOnStartup : Attribute
    {
    }

    public enum GameFont
    {
        Tiny
    }

    public interface IExposable
    {
        void ExposeData();
    }

    public static class Log
    {
        public static void Message(string text) => Console.WriteLine(text);
    }

    /// <summary>
    /// RimWorld's IntVec3 has x, y and z, but this stub has only x and z, so the Vector3 that
    /// ToVector3Shifted returns always has y equal to 0.
    /// </summary>
    public struct IntVec3
    {
        public int x, z;

        public Vector3 ToVector3Shifted() => new Vector3 { x = x + 0.5f, z = z + 0.5f };
    }

    public class Pawn
    {
        public string Label;
        public Faction Faction;
        public IntVec3 Position;
    }

    public class Selector
    {
        public IEnumerable<object> selected = new object[0];

        public bool IsSelected(object obj) => selected.Contains(obj);
    }

    public static class Find
    {
        public static Selector Selector = new Selector();
    }

    public static class UI
    {
        public static Vector3 mouse;

        public static Vector3 MouseMapPosition() => mouse;
    }

    public static class GenMapUI
    {
        public static List<string> drawn = new List<string>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawPawnLabel(Pawn pawn, Vector2 pos, float alpha = 1f, float truncateToWidth = 9999f, Dictionary<string, string> truncatedLabelsCache = null, GameFont font = GameFont.Tiny, bool alwaysDrawBg = true, bool alignCenter = true)
        {
            drawn.Add(pawn.Label);
        }
    }

    public static class Translator
    {
        public static Dictionary<string, string> keyed;

        public static string Translate(this string key) => keyed.TryGetValue(key, out var text) ? text : key;
    }

    public class Listing_Standard
    {
        public static int click;
        private int count;

        public void Begin(Rect rect) => count = 0;

        public void End() => click = 0;

        public void Label(string label) => Console.WriteLine(label);

        public void GapLine() => Console.WriteLine("----");

        /// <summary>
        /// RimWorld draws a checkbox here and toggles it on a mouse click, but this stub prints a
        /// numbered line instead. It toggles the box only when its running count since Begin equals
        /// the static click value.
        /// </summary>
        public void CheckboxLabeled(string label, ref bool checkOn)
        {
            checkOn ^= ++count == click;
            Console.WriteLine(count + (checkOn ? ". [x] " : ". [ ] ") + label);
        }
    }

    public static class Scribe
    {
        public static XElement node;
        public static bool saving;
    }

    public static class Scribe_Values
    {
        public static void Look<T>(ref T value, string label)
        {
            if (Scribe.saving)
            {
                Scribe.node.Add(new XElement(label, value));
            }
            else
            {
                // If the element is missing, Element gives null and this line throws. RimWorld's
                // Scribe_Values.Look instead falls back to a default value.
                value = (T)Convert.ChangeType(Scribe.node.Element(label).Value, typeof(T));
            }
        }
    }

    public static class Scribe_Deep
    {
        public static void Look<T>(ref T target, string label, params object[] ctorArgs) where T : IExposable
        {
            var parent = Scribe.node;
            if (Scribe.saving)
            {
                parent.Add(Scribe.node = new XElement(label));
            }
            else
            {
                Scribe.node = parent.Element(label);
                target = (T)Activator.CreateInstance(typeof(T), ctorArgs);
            }
            target.ExposeData();
            Scribe.node = parent;
        }
    }

    public class ModContentPack
    {
    }

    public class ModSettings : IExposable
    {
        public virtual void ExposeData()
        {
        }
    }

    public abstract class Mod
    {
        private ModSettings modSettings;

        public Mod(ModContentPack content)
        {
        }

        public T GetSettings<T>() where T : ModSettings, new()
        {
            if (modSettings == null)
            {
                modSettings = new T();
                if (File.Exists(SettingsFile))
                {
                    Expose(XElement.Load(SettingsFile), false);
                }
            }
            return (T)modSettings;
        }

        public void WriteSettings()
        {
            Directory.CreateDirectory("Config");
            Expose(new XElement("SettingsBlock"), true).Save(SettingsFile);
        }

        private string SettingsFile => "Config/Mod_" + GetType().Name + ".xml";

        private XElement Expose(XElement root, bool saving)
        {
            Scribe.node = root;
            Scribe.saving = saving;
            modSettings.ExposeData();
            return root;
        }

        public virtual void DoSettingsWindowContents(Rect inRect)
        {
        }

        public virtual string SettingsCategory() => "";
    }

    public static class LoadedModManager
    {
        public static List<Mod> mods = new List<Mod>();

        public static T GetMod<T>() where T : Mod => mods.OfType<T>().First();
    }

    public static class Root
    {
        public static void Main(string[] args)
        {
            Translator.keyed = Directory.GetFiles(args[0] + "/Languages/English/Keyed", "*.xml").SelectMany(file => XElement.Load(file).Elements()).ToDictionary(key => key.Name.LocalName, key => key.Value);
            var types = Directory.GetFiles(args[0] + "/Assemblies", "*.dll").SelectMany(file => Assembly.LoadFrom(file).GetTypes()).ToList();
            var content = new ModContentPack();
            LoadedModManager.mods.AddRange(types.Where(type => type.IsSubclassOf(typeof(Mod))).Select(type => (Mod)Activator.CreateInstance(type, content)));
            foreach (var type in types.Where(type => type.IsDefined(typeof(StaticConstructorOnStartup))))
            {
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            }
            var pawns = new List<Pawn>();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var word = line.Split(' ');
                switch (word[0])
                {
                    case "pawn":
                        pawns.Add(new Pawn { Label = word[1], Faction = word[2] == "player" ? Faction.OfPlayer : word[2] == "none" ? null : new Faction { hostile = word[2] == "hostile" }, Position = new IntVec3 { x = int.Parse(word[3]), z = int.Parse(word[4]) } });
                        break;
                    case "select":
                        Find.Selector.selected = pawns.Where(pawn => word.Skip(1).Contains(pawn.Label)).ToList();
                        break;
                    case "mouse":
                        UI.mouse = new Vector3 { x = float.Parse(word[1]), z = float.Parse(word[2]) };
                        break;
                    case "draw":
                        GenMapUI.drawn.Clear();
                        pawns.ForEach(pawn => GenMapUI.DrawPawnLabel(pawn, new Vector2(), 1f, word.Length > 1 ? float.Parse(word[1]) : 9999f));
                        Console.WriteLine("labels: " + string.Join(", ", GenMapUI.drawn));
                        break;
                    case "click":
                        Listing_Standard.click = int.Parse(word[1]);
                        goto case "settings";
                    case "settings":
                        foreach (var mod in LoadedModManager.mods)
                        {
                            Console.WriteLine(mod.SettingsCategory());
                            mod.DoSettingsWindowContents(new Rect());
                        }
                        break;
                    case "close":
                        LoadedModManager.mods.ForEach(mod => mod.WriteSettings());
                        break;
                }
            }
        }
    }
}
