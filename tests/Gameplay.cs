using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>A started level to put gameplay pieces in, and the contacts that Unity's physics would report.</summary>
public abstract class Gameplay : World
{
    protected GameObject level;
    protected GameObject meat;

    protected void Play()
    {
        Start();
        Host.Run(2);
        level = CurrentLevel();
        meat = level.transform.Find("Rope/chain 6").gameObject;
    }

    /// <summary>A piece built inactive, so that set fields are seen when it wakes.</summary>
    protected static GameObject Piece(string name, Transform parent, params Type[] types)
    {
        GameObject go = Scene.Obj(name, parent);
        go.SetActive(false);
        foreach (Type t in types) go.AddComponent(t);
        return go;
    }

    protected static T Live<T>(GameObject go, Action<T> set = null) where T : Component
    {
        set?.Invoke(go.GetComponent<T>());
        go.SetActive(true);
        return go.GetComponent<T>();
    }

    /// <summary>A group of six tagged links with bodies; link 6 holds a hidden marker two levels down.</summary>
    protected static GameObject Group(string tag = "Level")
    {
        GameObject group = Scene.Obj("Meat");
        for (int i = 1; i <= 6; i++)
        {
            GameObject link = Scene.Obj("chain " + i, group.transform, typeof(Rigidbody2D), typeof(CircleCollider2D));
            link.tag = tag;
        }
        GameObject mark = Scene.Obj("Glow", Scene.Obj("Mark", group.transform.GetChild(5)).transform, typeof(Image));
        mark.SetActive(false);
        return group;
    }

    protected static void Trigger(string message, GameObject target, GameObject other) { target.SendMessage(message, other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>()); }
    protected static void Collide(string message, GameObject target, GameObject other) { target.SendMessage(message, new Collision2D(other)); }
    protected AudioClip Sound(int i) { return scene.gameManager.Musics[i]; }
    protected int Played(int i) { int n = 0; foreach (AudioClip c in scene.gameManager.Music.OneShots) if (c == Sound(i)) n++; return n; }
}
