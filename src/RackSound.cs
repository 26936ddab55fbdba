/*
 * Component whose Start and Update bodies are empty.
 */
using System;

[Serializable]
public class RackSound : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
