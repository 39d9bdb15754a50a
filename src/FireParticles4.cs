/*
 * Spawns ParticleA wherever a left click's cursor ray hits a collider, then destroys that copy
 * after 12 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public partial class FireParticles4 : MonoBehaviour
{
    public GameObject ParticleA;
    public virtual void Update()
    {
        RaycastHit hit;
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Hits farther than 200 units spawn nothing.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 200))
        {
            var particle = Instantiate(ParticleA, hit.point, Quaternion.identity);
            Destroy(particle, 12f);
        }
    }
}
