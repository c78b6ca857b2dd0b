/*
 * Spins the ring once at start with a torque of -3.
 */
using System;
using UnityEngine;

[Serializable]
public class foundryRing1 : MonoBehaviour
{
    private Rigidbody2D RB;

    public virtual void Start()
    {
        RB = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
        RB.AddTorque(-3f);
    }
}
