// Stand-in for the Unity engine: the components, time, input and scene calls that the scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum ForceMode { Force, VelocityChange }

public static class Time
{
    public static float timeScale = 1;

    // One frame is 0.02 s of game time.
    public static float deltaTime => 0.02f * timeScale;
    public static float time { get; internal set; }
}

public static class Input
{
    public static float GetAxis(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0;
}

public static class Application
{
    public static void Quit() => Host.quit = true;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
    public Vector3 angularVelocity;
    public bool useGravity = true;
    public bool freezeRotation;

    // Mass 1; a Force acts for one 0.02 s step.
    void AddForce(Vector3 force, ForceMode mode) => velocity += mode == ForceMode.VelocityChange ? force : force * 0.02f;

    public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);

    // Pushes away from the position, weaker with the distance, and not at all past the radius.
    public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
    {
        var away = transform.position - explosionPosition;
        float distance = System.MathF.Sqrt(Vector3.SqrMagnitude(away));
        if (distance < explosionRadius)
        {
            AddForce(away * (explosionForce * (1 - distance / explosionRadius) / distance), ForceMode.Force);
        }
    }

    // In radians per second, as Unity's angularVelocity.
    public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += transform.rotation * (mode == ForceMode.VelocityChange ? torque : torque * 0.02f);
}

// A sphere of radius 0.5 times the largest axis of localScale.
public class Collider : Component
{
    public bool isTrigger;
}

public class Collision
{
    public Collider collider { get; internal set; }
}

public class AudioClip : Object
{
}

public class AudioSource : Component
{
    public AudioClip clip;
    public float pitch = 1;
    public float volume = 1;

    public bool isPlaying { get; private set; }

    public void Play() => isPlaying = true;

    public void PlayOneShot(AudioClip clip) => isPlaying = true;

    public void Stop() => isPlaying = false;
}

public class Camera : Component
{
    public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
}

public class Material : Object
{
    Dictionary<string, object> values = new Dictionary<string, object>();

    public void SetColor(string name, Color value) => values[name] = value;

    public void SetTextureOffset(string name, Vector2 value) => values[name] = value;

    internal Material Copy() => new Material { name = name, values = new Dictionary<string, object>(values) };

    public override string ToString() => name + "(" + string.Join(", ", values.Select(v => v.Key + "=" + v.Value)) + ")";
}

public class MeshRenderer : Component
{
    bool ownMaterial;

    public Material sharedMaterial;

    // The first read gives this renderer its own copy, which sharedMaterial then returns too.
    public Material material
    {
        get
        {
            if (!ownMaterial)
            {
                sharedMaterial = sharedMaterial.Copy();
                ownMaterial = true;
            }
            return sharedMaterial;
        }
    }
}
