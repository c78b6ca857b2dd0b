/*
 * Handles clicks on foundry menu buttons, choosing the action by the clicked object's name. Clicks
 * open and close the store and ore panels. Selling moves ore from the static player counts into
 * player.Kascade and lowers player.heldOre by one for each ore sold. The store opens only while
 * the static innerCollider flag, which foundry sets from its inner trigger, is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class foundryMenuButtons : MonoBehaviour
{
    public GameObject PlayerObject;
    public GameObject foundryOreMenuObject;
    public GameObject storeObject;
    public GameObject storeCloseButtonObject;
    public GameObject largeMenuObject;
    private player playerScript;
    [NonSerialized]
    public static int innerCollider;

    public virtual void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
    }

    public virtual void Update()
    {
        // Hides the close button once the ship has left the inner area. Foundry's exit handler
        // closes the store but leaves this button alone.
        if (name == "storeCloseButton" && innerCollider == 0) storeCloseButtonObject.SetActive(false);
    }

    public virtual void OnMouseDown()
    {
        if (name == "storeButton" && innerCollider == 1)
        {
            storeObject.SetActive(true);
            storeCloseButtonObject.SetActive(true);
            // The large menu is hidden while the store is open, and closing the store here does
            // not show it again.
            largeMenuObject.SetActive(false);
        }
        if (name == "storeCloseButton")
        {
            storeObject.SetActive(false);
            storeCloseButtonObject.SetActive(false);
        }
        if (name == "sellOreButton") foundryOreMenuObject.SetActive(true);
        if (name == "oreBack") foundryOreMenuObject.SetActive(false);
        if (name == "sellAllButton")
        {
            // Each loop empties one ore type. The body removes one ore, then the step lowers
            // heldOre and adds that ore's price, so 3 Gold gives heldOre -3 and Kascade +30. The
            // prices match the single-sale buttons below, from 1 for Copper to 500 for Fluorite.
            for (; player.Copper > 0; player.heldOre--, player.Kascade++) player.Copper--;
            for (; player.Silver > 0; player.heldOre--, player.Kascade += 5) player.Silver--;
            for (; player.Gold > 0; player.heldOre--, player.Kascade += 10) player.Gold--;
            for (; player.Diamond > 0; player.heldOre--, player.Kascade += 35) player.Diamond--;
            for (; player.Uranium > 0; player.heldOre--, player.Kascade += 50) player.Uranium--;
            for (; player.Silicon > 0; player.heldOre--, player.Kascade += 75) player.Silicon--;
            for (; player.Crystal > 0; player.heldOre--, player.Kascade += 100) player.Crystal--;
            for (; player.Magnesium > 0; player.heldOre--, player.Kascade += 200) player.Magnesium--;
            for (; player.Fluorite > 0; player.heldOre--, player.Kascade += 500) player.Fluorite--;
        }
        // Each single sale checks the count first, so clicking an ore type with a count of zero
        // changes nothing.
        if (name == "copperOneButton" && player.Copper > 0)
        {
            player.Copper--;
            player.heldOre--;
            player.Kascade++;
        }
        if (name == "silverOneButton" && player.Silver > 0)
        {
            player.Silver--;
            player.heldOre--;
            player.Kascade += 5;
        }
        if (name == "goldOneButton" && player.Gold > 0)
        {
            player.Gold--;
            player.heldOre--;
            player.Kascade += 10;
        }
        if (name == "diamondOneButton" && player.Diamond > 0)
        {
            player.Diamond--;
            player.heldOre--;
            player.Kascade += 35;
        }
        if (name == "uraniumOneButton" && player.Uranium > 0)
        {
            player.Uranium--;
            player.heldOre--;
            player.Kascade += 50;
        }
        if (name == "siliconOneButton" && player.Silicon > 0)
        {
            player.Silicon--;
            player.heldOre--;
            player.Kascade += 75;
        }
        if (name == "crystalOneButton" && player.Crystal > 0)
        {
            player.Crystal--;
            player.heldOre--;
            player.Kascade += 100;
        }
        if (name == "magnesiumOneButton" && player.Magnesium > 0)
        {
            player.Magnesium--;
            player.heldOre--;
            player.Kascade += 200;
        }
        if (name == "fluoriteOneButton" && player.Fluorite > 0)
        {
            player.Fluorite--;
            player.heldOre--;
            player.Kascade += 500;
        }
    }
}
