// Stand-in for the Unity engine: objects, components and transforms, as the scripts use them.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class Object
{
    internal bool destroyed;

    public virtual string name { get; set; }

    internal virtual bool alive => !destroyed;

    // As in Unity, a destroyed object equals null.
    public static bool operator ==(Object a, Object b) => a is not null && a.alive ? ReferenceEquals(a, b) : b is null || !b.alive;
    public static bool operator !=(Object a, Object b) => !(a == b);

    public override string ToString() => name;

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        // A component passed here fails the cast, whereas Unity clones the component's whole
        // GameObject and returns the copied component.
        var copy = Copy((GameObject)original, null);
        copy.name += "(Clone)";
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        return copy;
    }

    static GameObject Copy(GameObject original, Transform parent)
    {
        var copy = new GameObject(original.name);
        copy.SetActive(original.activeSelf);
        copy.transform.parent = parent;
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.localRotation = original.transform.localRotation;
        copy.transform.localScale = original.transform.localScale;
        foreach (var component in original.components.Skip(1))
        {
            // This is a shallow copy, so a field pointing into the copied hierarchy still points
            // at the original, whereas Unity points it at the matching clone.
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            clone.started = false;
            copy.components.Add(clone);
        }
        foreach (var child in original.transform.children)
        {
            Copy(child.gameObject, copy.transform);
        }
        return copy;
    }

    // Takes effect at the end of the frame.
    public static void Destroy(Object obj) => Host.doomed.Add(obj);

    /// <summary>
    /// A component passed here fails the cast, whereas Unity keeps the component's GameObject.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

    public static T[] FindObjectsOfType<T>(bool includeInactive = false) => Host.objects.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
}

public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.objects.Add(this);
    }

    public Transform transform { get; }
    public bool activeSelf { get; private set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T[] GetComponents<T>() => components.OfType<T>().ToArray();

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    // Calls the method of that name, private ones included, on every MonoBehaviour of this object.
    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
        // The options argument is ignored, whereas Unity logs an error when RequireReceiver finds
        // no receiving method.
        foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
        {
            Call(behaviour, methodName, value);
        }
    }

    internal static void Call(MonoBehaviour behaviour, string methodName, object value = null)
    {
        var method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
    }

    public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
}

public class Component : Object
{
    internal bool started;

    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    internal override bool alive => gameObject.alive;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public void SendMessage(string methodName, object value, SendMessageOptions options) => gameObject.SendMessage(methodName, value, options);
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    internal Vector3 localPosition;
    internal Quaternion localRotation = Quaternion.identity;
    internal readonly List<Transform> children = new List<Transform>();
    Transform parentTransform;

    public Vector3 localScale = new Vector3(1, 1, 1);

    // Keeps the world position and rotation, as Unity does.
    public Transform parent
    {
        get => parentTransform;
        set
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = value;
            value?.children.Add(this);
            position = p;
            rotation = r;
        }
    }

    public Vector3 position
    {
        // The parent's scale is left out here, unlike Unity, where it scales the local position.
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : Quaternion.Mul(parent.rotation, localRotation);
        set => localRotation = parent == null ? value : Quaternion.Mul(Quaternion.Inverse(parent.rotation), value);
    }

    public Vector3 eulerAngles
    {
        get => rotation.eulerAngles;
        set => rotation = Quaternion.Euler(value.x, value.y, value.z);
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    // In the object's own axes.
    public void Rotate(Vector3 eulers) => localRotation = Quaternion.Mul(localRotation, Quaternion.Euler(eulers.x, eulers.y, eulers.z));

    public void RotateAround(Vector3 point, Vector3 axis, float angle)
    {
        var turn = Quaternion.AngleAxis(angle, axis);
        position = point + turn * (position - point);
        rotation = Quaternion.Mul(turn, rotation);
    }

    public void LookAt(Transform target)
    {
        var d = target.position - position;
        float n = System.MathF.Sqrt(Vector3.SqrMagnitude(d));
        rotation = Quaternion.Euler(-System.MathF.Asin(d.y / n) * 180 / System.MathF.PI, System.MathF.Atan2(d.x, d.z) * 180 / System.MathF.PI, 0);
    }

    // In the object's own axes.
    public void Translate(Vector3 translation) => position += rotation * translation;
}
