/*
 * Counts elapsed frame time from Start and destroys its game object after particle_time seconds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class ExpiringObject : MonoBehaviour
{
    public float particle_time;
    public float time_ExpTime;
    public virtual void Start() => time_ExpTime = 0;
    public virtual void Update()
    {
        // Checking before adding means destruction comes one frame after the threshold.
        if (time_ExpTime >= particle_time) Destroy(gameObject);
        else time_ExpTime += Time.deltaTime;
    }
}
