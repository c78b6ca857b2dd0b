/*
 * Runs the trigger logic of a spinning foundry station and picks its behaviour from the object's
 * name, so it can act as the center or the inner collider. When an object tagged shipPart enters
 * or leaves the center, it toggles the foundry menu, the locator arrow and the static
 * playerMovement.linearDrag value. The inner collider sets the static
 * foundryMenuButtons.innerCollider flag, which enables the store button, and it closes the store
 * on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class foundry : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject foundryMenuObject;
    public GameObject foundryOreMenuObject;
    public GameObject foundryLocatorObject;
    public GameObject storeObject;
    public GameObject storeButtonObject;
    private playerMovement playerMovementScript;
    private Rigidbody2D PlayerRB;
    private Rigidbody2D RB;

    public virtual void Start()
    {
        if (name == "foundryCenter")
        {
            // Only the center spins. Its torque of 2 turns it the opposite way from foundryRing1's
            // -3.
            RB = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
            RB.AddTorque(2f);
        }
        playerMovementScript = (playerMovement)gameObject.GetComponent(typeof(playerMovement));
    }

    public virtual void OnTriggerEnter2D(Collider2D temp)
    {
        if (temp.gameObject.tag == "shipPart")
        {
            if (name == "foundryCenter")
            {
                playerMovement.linearDrag = 1;
                foundryMenuObject.SetActive(true);
                foundryLocatorObject.SetActive(false);
            }
            if (name == "foundryInnerCollider") foundryMenuButtons.innerCollider = 1;
        }
    }

    public virtual void OnTriggerExit2D(Collider2D temp)
    {
        if (temp.gameObject.tag == "shipPart")
        {
            if (name == "foundryCenter")
            {
                playerMovement.linearDrag = 0;
                foundryMenuObject.SetActive(false);
                // The ore submenu is closed here too, so it cannot stay open after the main menu
                // is hidden.
                foundryOreMenuObject.SetActive(false);
                foundryLocatorObject.SetActive(true);
            }
            if (name == "foundryInnerCollider")
            {
                storeObject.SetActive(false);
                foundryMenuButtons.innerCollider = 0;
            }
        }
    }
}
