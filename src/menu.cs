/*
 * Fades a button's material alpha by two flags that must both be true for it to show. Each show or
 * hide method sets one flag and turns the collider on or off. pauseAudio pauses the AudioSource on
 * MasterScript's ambiObj.
 */
using System;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
    public GameObject Master;
    public MasterScript MScript;
    public bool Visi = true;
    public bool Visi2 = true;
    public float fadeDelta;
    public float alphaTarget;

    public virtual void Start()
    {
        Master = GameObject.Find("MasterScript");
        MScript = (MasterScript)Master.GetComponent(typeof(MasterScript));
    }

    public virtual void Update()
    {
        // The hidden target sits slightly below zero, so the fade passes zero instead of only
        // nearing it.
        alphaTarget = (Visi && Visi2) ? 1f : -0.07f;
        Color color = GetComponent<Renderer>().material.color;
        // Fading out uses 0.15 s and fading in uses 2.3 s, so a button vanishes quickly and comes
        // back slowly.
        float alpha = Mathf.SmoothDamp(color.a, alphaTarget, ref fadeDelta, alphaTarget <= color.a ? 0.15f : 2.3f);
        color.a = alpha;
        GetComponent<Renderer>().material.color = color;
    }

    public virtual void showButton()
    {
        Visi = true;
        GetComponent<Collider>().enabled = true;
    }

    public virtual void hideButton()
    {
        Visi = false;
        GetComponent<Collider>().enabled = false;
    }

    public virtual void showButton2()
    {
        Visi2 = true;
        GetComponent<Collider>().enabled = true;
    }

    public virtual void hideButton2()
    {
        Visi2 = false;
        GetComponent<Collider>().enabled = false;
    }

    public virtual void pauseAudio()
    {
        ((AudioSource)MScript.ambiObj.GetComponent(typeof(AudioSource))).Pause();
    }
}
