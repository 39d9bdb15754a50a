/*
 * Destroys its game object deadTime seconds after the component wakes.
 */
using System;
using UnityEngine;

[Serializable]
public partial class DeadTime : MonoBehaviour
{
    public float deadTime;
    public virtual void Awake() => Destroy(gameObject, deadTime);
}
