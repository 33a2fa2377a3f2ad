// Stand-in for the Unity engine: the host's frame loop, simple physics and scene loading, driven by the example.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Host
{
    internal static readonly List<GameObject> objects = new List<GameObject>();
    internal static readonly List<Object> doomed = new List<Object>();
    static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    static Action<int> build;
    internal static int scene;
    internal static int? next;

    // The held axes that Input.GetAxis reads, and the mark that Application.Quit sets.
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    public static bool quit;

    // Starts afresh on scene 0, with buildScene making each scene's objects; the old ones end.
    public static void Boot(Action<int> buildScene)
    {
        foreach (var o in objects.ToArray())
        {
            Kill(o);
        }
        doomed.Clear();
        touching.Clear();
        axes.Clear();
        build = buildScene;
        next = null;
        quit = false;
        Time.timeScale = 1;
        Time.time = 0;
        Load(0);
    }

    static void Load(int index)
    {
        foreach (var o in objects.ToArray())
        {
            if (o.transform.parent == null && !o.kept)
            {
                Kill(o);
            }
        }
        scene = index;
        build(index);
        Send(null);
    }

    static void Kill(GameObject o)
    {
        if (o.destroyed)
        {
            return;
        }
        o.destroyed = true;
        objects.Remove(o);
        foreach (var child in o.transform.children.ToArray())
        {
            Kill(child.gameObject);
        }
        o.transform.parent?.children.Remove(o.transform);
    }

    public static void Frame()
    {
        Time.time += Time.deltaTime;
        Send(null);
        // Exactly one FixedUpdate runs per frame here, whereas Unity runs it on its own fixed
        // timer, zero or more times a frame.
        Send("FixedUpdate");
        Physics();
        Send(null);
        Send("Update");
        // Only destroyed GameObjects are taken out; a component passed to Destroy stays attached
        // and keeps getting messages, whereas Unity removes it.
        foreach (var o in doomed.OfType<GameObject>().ToArray())
        {
            Kill(o);
        }
        doomed.Clear();
        if (next is int index)
        {
            next = null;
            Load(index);
        }
    }

    // Start goes once to each behaviour before its first other message, and to a loaded scene's at once.
    static void Send(string message)
    {
        foreach (var o in objects.ToArray())
        {
            foreach (var behaviour in o.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!o.activeInHierarchy)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    // No Awake or OnEnable is ever sent here, unlike Unity, which calls both
                    // before Start.
                    GameObject.Call(behaviour, "Start");
                }
                if (message != null)
                {
                    GameObject.Call(behaviour, message);
                }
            }
        }
    }

    static void Physics()
    {
        float dt = Time.deltaTime;
        var live = objects.Where(o => o.activeInHierarchy).ToList();
        foreach (var body in live.SelectMany(o => o.components.OfType<Rigidbody>()))
        {
            if (body.useGravity)
            {
                body.velocity.y -= 9.81f * dt;
            }
            body.transform.position += body.velocity * dt;
        }
        var colliders = live.SelectMany(o => o.components.OfType<Collider>()).ToList();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider a = colliders[i], b = colliders[j];
                float reach = Radius(a) + Radius(b);
                bool overlap = Vector3.SqrMagnitude(a.transform.position - b.transform.position) < reach * reach
                    && (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null);
                bool was = touching.Remove((a, b)) | touching.Remove((b, a));
                if (!overlap)
                {
                    continue;
                }
                touching.Add((a, b));
                if (was)
                {
                    continue;
                }
                // Only entry messages are sent and overlapping bodies are not pushed apart; Unity
                // also sends Stay and Exit messages and separates solid bodies.
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                }
            }
        }
    }

    static float Radius(Collider c) => 0.5f * Math.Max(c.transform.localScale.x, Math.Max(c.transform.localScale.y, c.transform.localScale.z));
}
