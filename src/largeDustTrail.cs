/*
 * Holds a particleDust reference; Start and Update do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class largeDustTrail : MonoBehaviour
{
    public GameObject particleDust;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
