/*
 * Each frame, points the locator's up axis from the player toward the foundry center. Once
 * PlayerObject reads null, it parks on the ore holder instead.
 */
using System;
using UnityEngine;

[Serializable]
public class foundryLocator : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject centerObject;
    public GameObject foundryOreHolderObject;

    public virtual void Update()
    {
        if (PlayerObject != null) transform.up = centerObject.transform.position - PlayerObject.transform.position; else transform.position = foundryOreHolderObject.transform.position;
    }
}
