/*
 * Replaces the trail material on the SwordDyrnwyn prefab with a loaded material named red_trail.
 * Harmony postfixes on ObjectDB.Awake and ZNetScene.Awake both call the same routine, which does
 * nothing until ZNetScene.instance exists and can return the prefab. The routine finds a component
 * named MeleeWeaponTrail and writes its private _material field by reflection.
 */
using BepInEx;
using HarmonyLib;
using UnityEngine;
using System.Reflection; 

namespace RedTrailDyrnwyn
{
    [BepInPlugin("com.evbetix.redtraildyrnwyn", "Red Trail Dyrnwyn Mod", "1.0.0")]
    public class TrailModifierPlugin : BaseUnityPlugin
    {
        /// <summary>
        /// Set only after a material is written, so a failed lookup leaves it false and the next
        /// Awake postfix retries.
        /// </summary>
        private static bool s_isModified = false;
        
        private void Awake()
        {
            Harmony harmony = new Harmony("com.evbetix.redtraildyrnwyn");
            // Applies the nested HarmonyPatch classes below.
            harmony.PatchAll();
            
            // 保留 Log 確認你的模組有成功啟動
            Logger.LogInfo("Red Trail Dyrnwyn 模組已成功載入！");
        }

        private static void ModifyDyrnwynTrail()
        {
            if (s_isModified || !ZNetScene.instance) return;

            GameObject dyrnwynPrefab = ZNetScene.instance.GetPrefab("SwordDyrnwyn");
            if (dyrnwynPrefab == null) return;

            // Passing true also searches inactive children.
            Component[] components = dyrnwynPrefab.GetComponentsInChildren<Component>(true);
            foreach (Component comp in components)
            {
                // Matches by simple type name, so a MeleeWeaponTrail type in any namespace
                // qualifies.
                if (comp != null && comp.GetType().Name == "MeleeWeaponTrail")
                {
                    FieldInfo materialField = comp.GetType().GetField("_material", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (materialField != null)
                    {
                        Material redMaterial = GetGameMaterial("red_trail");
                        if (redMaterial != null)
                        {
                            materialField.SetValue(comp, redMaterial);
                            Debug.Log("[RedTrailDyrnwyn] 成功將 SwordDyrnwyn 的軌跡材質替換為 red_trail！");
                            s_isModified = true;
                            // Only the first matching trail is changed.
                            break;
                        }
                    }
                }
            }
        }

        private static Material GetGameMaterial(string matName)
        {
            // Returns the first material named matName among all loaded materials, or null if none
            // has that name.
            Material[] allMaterials = Resources.FindObjectsOfTypeAll<Material>();
            foreach (Material m in allMaterials)
            {
                if (m.name == matName)
                {
                    return m;
                }
            }
            return null;
        }

        [HarmonyPatch(typeof(ObjectDB), "Awake")]
        public static class ObjectDB_Awake_Patch
        {
            public static void Postfix()
            {
                TrailModifierPlugin.ModifyDyrnwynTrail();
            }
        }

        /// <summary>
        /// Calls the same routine as the ObjectDB hook, where the early exit and the flag make
        /// extra calls harmless.
        /// </summary>
        [HarmonyPatch(typeof(ZNetScene), "Awake")]
        public static class ZNetScene_Awake_Patch
        {
            public static void Postfix()
            {
                TrailModifierPlugin.ModifyDyrnwynTrail();
            }
        }
    }
}
