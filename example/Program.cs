// Does the game's and the loader's part, then prints the sword's trails.
using System;
using RedTrailDyrnwyn;
using UnityEngine;

// Builds the objects the plugin needs in order, loads it, wakes ObjectDB and ZNetScene, then
// prints each trail's material name.
foreach (string arg in args)
{
    // The material is not stored, but the stub's Object constructor registers it, so
    // Resources.FindObjectsOfTypeAll can still find it by name.
    new Material { name = arg };
}
GameObject sword = new GameObject("SwordDyrnwyn");
MeleeWeaponTrail[] trails = { sword.AddComponent<MeleeWeaponTrail>(), sword.AddComponent<MeleeWeaponTrail>() };
new GameObject("BepInEx").AddComponent<TrailModifierPlugin>();
new GameObject("ObjectDB").AddComponent<ObjectDB>();
new GameObject("ZNetScene").AddComponent<ZNetScene>();

for (int i = 0; i < trails.Length; i++)
{
    Console.WriteLine("Trail " + (i + 1) + ": " + (trails[i].material ? trails[i].material.name : "none"));
}
