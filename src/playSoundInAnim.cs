/*
 * Plays the clip passed to playSound once on this object's AudioSource; Start and Update are
 * empty.
 */
using System;

[Serializable]
public class playSoundInAnim : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void playSound(UnityEngine.AudioClip sound)
    {
        GetComponent<UnityEngine.AudioSource>().PlayOneShot(sound);
    }
}
