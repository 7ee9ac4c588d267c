/*
 * Defines serializable setting groups for a sky: observer location and time, daytime and night
 * lighting, and clouds, with slider bounds and defaults for the Inspector. Only CloudParameters
 * has behaviour: it can blend itself toward another set or copy itself. Sky adds no members; a
 * camera script positions it.
 */
using UnityEngine;

[System.Serializable]
public class CycleParameters
{
    /// <summary>
    /// Range attributes only bound the Inspector sliders; values assigned from script are not
    /// clamped.
    /// </summary>
    [Range(-90, 90)] public float Latitude;

    [Range(-180, 180)] public float Longitude;

    [Range(0, 24)] public float TimeOfDay = 12.0f;

    [Range(0, 367)] public float JulianDate = 180f;
}

[System.Serializable]
public class DayParameters
{
    [Range(0, 1)] public float SunlightIntensity = 0.75f;

    [Range(0, 1)] public float SunlightColoring = 0.75f;

    [Range(0, 1)] public float SunlightFalloff = 0.25f;

    [Range(0, 20)] public float RayleighMultiplier = 2f;

    [Range(0, 20)] public float MieMultiplier = 0.2f;

    [Range(0, 50)] public float Brightness = 7.5f;

    [Range(0, 1)] public float Haziness = 0.2f;

    public Color Color = Color.black;
}

[System.Serializable]
public class NightParameters
{
    [Range(0, 1)] public float MoonPhase;

    [Range(0, 5)] public float MoonlightIntensity = 0.05f;

    [Range(0, 1)] public float Haziness = 0.2f;

    public Color Color = Color.black;
    public Color HazeColor = Color.black;
    public Color CloudColor = Color.clear;
}

[System.Serializable]
public class CloudParameters
{
    [Range(1, 2)] public float Tone = 1.5f;

    [Range(0, 1)] public float Shading = 0.2f;

    [Range(0, 2)] public float Density = 1;

    [Range(0, 2)] public float Sharpness = 1;

    [Range(0, 2)] public float Speed1 = 0.5f;

    [Range(0, 2)] public float Speed2 = 1;

    [Range(0, 10)] public float Scale1 = 3;

    [Range(0, 10)] public float Scale2 = 7;

    /// <summary>
    /// Moves every field a fraction t toward target and overwrites this instance. Mathf.Lerp clamps
    /// t to 0..1, so Tone 1.5 toward 2.0 with t = 0.5 gives 1.75, and t = 3 gives 2.0. Calling it
    /// repeatedly with a small t eases the values toward target.
    /// </summary>
    public void Lerp(CloudParameters target, float t)
    {
        Tone = Mathf.Lerp(Tone, target.Tone, t);
        Shading = Mathf.Lerp(Shading, target.Shading, t);
        Density = Mathf.Lerp(Density, target.Density, t);
        Sharpness = Mathf.Lerp(Sharpness, target.Sharpness, t);
        Speed1 = Mathf.Lerp(Speed1, target.Speed1, t);
        Speed2 = Mathf.Lerp(Speed2, target.Speed2, t);
        Scale1 = Mathf.Lerp(Scale1, target.Scale1, t);
        Scale2 = Mathf.Lerp(Scale2, target.Scale2, t);
    }

    /// <summary>
    /// Returns a separate instance, so blending the copy leaves the original unchanged. Any new
    /// field must be added here and in Lerp.
    /// </summary>
    public CloudParameters Clone()
    {
        return new CloudParameters
        {
            Tone = Tone,
            Shading = Shading,
            Density = Density,
            Sharpness = Sharpness,
            Speed1 = Speed1,
            Speed2 = Speed2,
            Scale1 = Scale1,
            Scale2 = Scale2
        };
    }
}

/// <summary>
/// The sky object; SkyCamera keeps it centred on its camera before each render.
/// </summary>
public class Sky : MonoBehaviour
{
}
