/*
 * Runs the plugin against the stubs: one test checks the load message and that two methods get
 * patched, the other checks when the sword's trails receive the red_trail material.
 */
using System;
using System.IO;
using System.Linq;
using HarmonyLib;
using RedTrailDyrnwyn;
using UnityEngine;
using Xunit;

public class PluginTests
{
    [Fact]
    public void Load()
    {
        StringWriter console = new StringWriter();
        // The stub's LogInfo writes through Console, so capturing Console output is how the load
        // message is seen.
        Console.SetOut(console);
        new GameObject("BepInEx").AddComponent<TrailModifierPlugin>();

        Assert.Contains("Red Trail Dyrnwyn 模組已成功載入！", console.ToString());
        Assert.Equal(2, Harmony.GetAllPatchedMethods().Count());
    }

    [Fact]
    public void RedTrail()
    {
        new GameObject("BepInEx").AddComponent<TrailModifierPlugin>();
        GameObject sword = new GameObject("SwordDyrnwyn");
        MeleeWeaponTrail first = sword.AddComponent<MeleeWeaponTrail>();
        MeleeWeaponTrail second = sword.AddComponent<MeleeWeaponTrail>();

        new GameObject("ObjectDB").AddComponent<ObjectDB>();
        new GameObject("ZNetScene").AddComponent<ZNetScene>();
        // No material named red_trail exists yet, so the first trail keeps a null material.
        Assert.Null(first.material);

        Material red = new Material { name = "red_trail" };
        new GameObject("ObjectDB").AddComponent<ObjectDB>();
        Assert.Same(red, first.material);
        Assert.Null(second.material);

        // With the name changed and a fresh red_trail created, the first trail must still hold the
        // original material.
        red.name = "old";
        new Material { name = "red_trail" };
        new GameObject("ZNetScene").AddComponent<ZNetScene>();
        Assert.Same(red, first.material);
    }
}
