/*
 * Keeps the linked Sky centred on this camera before each render, and turns itself off if the link
 * is missing.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class SkyCamera : MonoBehaviour
{
    public Sky sky;

    protected void OnEnable()
    {
        if (!sky)
        {
            Debug.LogError("Sky instance reference not set. Disabling script.");
            enabled = false;
        }
    }

    protected void OnPreCull()
    {
        // Copies only position, not rotation.
        sky.transform.position = transform.position;
    }
}
