/*
 * Pushes a newly spawned particle along its up axis and spins it, with ranges chosen by its tag.
 * Some tags also get a timed removal. Particles tagged asteroidParticle or Ore get no timer, so
 * they stay until something else destroys them.
 */
using System;
using UnityEngine;

[Serializable]
public class particleMovement : MonoBehaviour
{
    public Rigidbody2D RB;
    private UnityEngine.Random rand;


    public virtual void Start()
    {
        int j = 0;
        if (tag == "asteroidParticle")
        {
            RB.AddForce(transform.up * UnityEngine.Random.Range(20f, 40f));
            RB.AddTorque(UnityEngine.Random.Range(-200f, 200f));
        }
        if (tag == "shipParticle") //ship destruction
        {
            RB.AddForce(transform.up * UnityEngine.Random.Range(30f, 60f));
            RB.AddTorque(UnityEngine.Random.Range(-50f, 50f));
            // Float Random.Range includes its maximum and the cast truncates, so this gives 1 to 4
            // seconds, and 5 only at the exact top.
            j = (int)UnityEngine.Random.Range(1f, 5f);
        }
        if (tag == "weaponParticle")
        {
            RB.AddForce(transform.up * UnityEngine.Random.Range(10f, 50f));
            // Truncation makes this lifetime 1 second.
            j = (int)UnityEngine.Random.Range(1f, 1.5f);
        }
        if (tag == "particleDust")
        {
            RB.AddForce(transform.up * UnityEngine.Random.Range(5f, 25f));
            RB.AddTorque(UnityEngine.Random.Range(-300f, 300f));
            // Gives 2 to 4 seconds, and 5 only at the exact maximum. The large-dust range below
            // gives 2, or 3 only at its top.
            j = (int)UnityEngine.Random.Range(2f, 5f);
        }
        if (tag == "particleDustLarge")
        {
            RB.AddForce(transform.up * UnityEngine.Random.Range(5f, 25f));
            RB.AddTorque(UnityEngine.Random.Range(-300f, 300f));
            j = (int)UnityEngine.Random.Range(2f, 3f);
        }

        if (tag == "Ore")
        {
            RB.AddForce(transform.up * UnityEngine.Random.Range(5f, 20f));
            RB.AddTorque(UnityEngine.Random.Range(-3f, 3f));
        }

        if (j > 0)
        {
            Destroy(gameObject, j);
        }
    }
}
