// The start: does the engine's part for the game, building the scene and running one frame for
// each line of standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    public static Lizard Scene()
    {
        // Both are static, so each new scene, such as one per test, would otherwise inherit the
        // last run's buttons and scene request.
        Input.buttons.Clear();
        SceneManager.loadedScene = null;

        PlanetScript planet = new GameObject("Planet").AddComponent<PlanetScript>();
        planet.fires[3] = planet.fires[33] = 1;
        GameObject lizardObject = new GameObject("Lizard");
        lizardObject.AddComponent<Animator>();
        lizardObject.AddComponent<ParticleSystem>();
        Lizard lizard = lizardObject.AddComponent<Lizard>();
        lizard.planet = planet.gameObject;
        lizard.fireExtinguishSound = lizardObject.AddComponent<AudioSource>();
        lizard.waterAmount = 100;
        // Start is non-public, so it is invoked by reflection, once, after all fields above are
        // set.
        Call(lizard, "Start");
        return lizard;
    }

    public static void Frame(Lizard lizard, string line)
    {
        // Replacing the set, not clearing it, leaves lastButtons with the old contents; "Fire1" on
        // two lines in a row makes GetButtonDown true only on the first.
        Input.lastButtons = Input.buttons;
        Input.buttons = new HashSet<string>(line.Split(' '));
        Input.horizontal = (Input.buttons.Contains("Right") ? 1 : 0) - (Input.buttons.Contains("Left") ? 1 : 0);
        // The stub sound never stops itself, so " sizzle" reports only a Play made this frame.
        lizard.fireExtinguishSound.isPlaying = false;
        // The planet turns first, reading movePosition before the lizard's Update this frame.
        Call(lizard.planet.GetComponent<PlanetScript>(), "Update");
        Call(lizard, "Update");
    }

    static void Call(MonoBehaviour script, string method)
    {
        script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
    }

    public static void Main()
    {
        Lizard lizard = Scene();
        PlanetScript planet = lizard.planet.GetComponent<PlanetScript>();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Frame(lizard, line);
            int tile = planet.CurrentTile();
            // Invariant formatting keeps '.' as the decimal point; fire and hum are for the
            // current tile.
            Console.WriteLine(FormattableString.Invariant($"tile {tile} water {lizard.waterAmount:F2} {(lizard.facingLeft ? "left" : "right")} fire {planet.fires[tile]:F2} hum {planet.hums[tile]:F2} trees ")
                + string.Join(",", planet.trees.Select(tree => tree.GetComponent<TreeScript>().GetTile()))
                + (lizard.GetComponent<ParticleSystem>().isPlaying ? " spray" : "")
                + (lizard.fireExtinguishSound.isPlaying ? " sizzle" : ""));
            // Output stops after the first frame that asks for a scene.
            if (SceneManager.loadedScene != null)
            {
                Console.WriteLine("scene " + SceneManager.loadedScene);
                return;
            }
        }
    }
}
