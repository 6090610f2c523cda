// Stand-ins for the Unity engine, BepInEx and the game's classes, which can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> s_loaded = new List<Object>();

        public Object()
        {
            s_loaded.Add(this);
        }

        public string name;

        public static implicit operator bool(Object obj)
        {
            // Only a null reference gives false here, whereas Unity also treats a destroyed object
            // as false.
            return obj != null;
        }
    }

    public class Component : Object
    {
    }

    public class Material : Object
    {
    }

    public class GameObject : Object
    {
        private readonly List<Component> m_components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            m_components.Add(component);
            typeof(T).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
            return component;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            // includeInactive is ignored and only this object's own components are returned, while
            // Unity also searches child objects.
            return m_components.OfType<T>().ToArray();
        }
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>()
        {
            return Object.s_loaded.OfType<T>().ToArray();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.Name = Name;
        }

        public string Name;
    }

    public class BaseUnityPlugin : Component
    {
        protected BaseUnityPlugin Logger => this;

        public void LogInfo(object data)
        {
            Console.WriteLine("[Info   :" + GetType().GetCustomAttribute<BepInPlugin>().Name + "] " + data);
        }
    }
}

public class ZNetScene : Component
{
    public static ZNetScene instance;

    private void Awake()
    {
        instance = this;
    }

    public GameObject GetPrefab(string name)
    {
        return Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(prefab => prefab.name == name);
    }
}

public class ObjectDB : Component
{
    private void Awake()
    {
    }
}

public class MeleeWeaponTrail : Component
{
    private Material _material;

    public Material material => _material;
}
