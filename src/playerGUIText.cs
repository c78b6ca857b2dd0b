/*
 * Draws the player's stats, currency, ore counts and repair prices as immediate-mode GUI labels at
 * fixed screen positions, reading static fields on player. Numbers are right-aligned by hand, with
 * each extra digit moving the label 7 pixels left. OnGUI can run several times per frame. The
 * repair-all branch also writes player.repairAllPrice on each run, so that value is refreshed only
 * while the repair-all view is showing.
 */
using System;
using UnityEngine;

[Serializable]
public class playerGUIText : MonoBehaviour
{
    public GameObject PlayerObject;
    private player playerScript;
    public GameObject shipUpgradesObject;
    public GameObject repairHealthObject;
    public GameObject repairHullObject;
    public GameObject repairShieldObject;

    public virtual void Start()
    {
        playerScript = (player)PlayerObject.GetComponent(typeof(player));
    }

    public virtual void OnGUI()
    {
        // Each Rect takes its x and y from its first two values. The first stat block sits at x
        // 725, with rows 14 pixels apart.
        GUI.Label(new Rect(725f, 279f, 725f, 279f), player.totalHealth.ToString());
        GUI.Label(new Rect(725f, 293f, 725f, 293f), player.totalShield.ToString());
        GUI.Label(new Rect(725f, 307f, 725f, 307f), player.totalAttack.ToString());
        GUI.Label(new Rect(725f, 321f, 725f, 321f), player.totalMobility.ToString());
        // Hull, speed, cargo and fire rate form a second block, starting at y 349 after a skipped
        // row at 335.
        GUI.Label(new Rect(725f, 349f, 725f, 349f), player.totalHull.ToString());
        GUI.Label(new Rect(725f, 363f, 725f, 363f), player.totalSpeed.ToString());
        GUI.Label(new Rect(725f, 377f, 725f, 377f), player.totalCargo.ToString());
        GUI.Label(new Rect(725f, 391f, 725f, 391f), player.totalFireRate.ToString());
        // Exactly one branch matches for 0 to 9,999,999. For example, 7 draws at x 185, 250 at x
        // 171 and 12,000 at x 157. Values of 10,000,000 or more draw nothing, and negative values
        // fall into the first branch.
        if (player.Kascade < 10) GUI.Label(new Rect(185f, 575f, 185f, 575f), player.Kascade.ToString());
        if (player.Kascade >= 10 && player.Kascade < 100) GUI.Label(new Rect(178f, 575f, 178f, 575f), player.Kascade.ToString());
        if (player.Kascade >= 100 && player.Kascade < 1000) GUI.Label(new Rect(171f, 575f, 171f, 575f), player.Kascade.ToString());
        if (player.Kascade >= 1000 && player.Kascade < 10000) GUI.Label(new Rect(164f, 575f, 164f, 575f), player.Kascade.ToString());
        if (player.Kascade >= 10000 && player.Kascade < 100000) GUI.Label(new Rect(157f, 575f, 157f, 575f), player.Kascade.ToString());
        if (player.Kascade >= 100000 && player.Kascade < 1000000) GUI.Label(new Rect(150f, 575f, 150f, 575f), player.Kascade.ToString());
        if (player.Kascade >= 1000000 && player.Kascade < 10000000) GUI.Label(new Rect(143f, 575f, 143f, 575f), player.Kascade.ToString());
        // Counts below 10 get a leading zero, so 7 shows as 07. The left column holds Copper to
        // Diamond at x 468, and the right column holds Uranium to Fluorite at x 560, with rows 13
        // pixels apart.
        if (player.Copper < 10) GUI.Label(new Rect(468f, 534f, 468f, 534f), "0" + player.Copper);
        if (player.Copper >= 10) GUI.Label(new Rect(468f, 534f, 468f, 534f), player.Copper.ToString());
        if (player.Silver < 10) GUI.Label(new Rect(468f, 547f, 468f, 547f), "0" + player.Silver);
        if (player.Silver >= 10) GUI.Label(new Rect(468f, 547f, 468f, 547f), player.Silver.ToString());
        if (player.Gold < 10) GUI.Label(new Rect(468f, 560f, 468f, 560f), "0" + player.Gold);
        if (player.Gold >= 10) GUI.Label(new Rect(468f, 560f, 468f, 560f), player.Gold.ToString());
        if (player.Diamond < 10) GUI.Label(new Rect(468f, 573f, 468f, 573f), "0" + player.Diamond);
        if (player.Diamond >= 10) GUI.Label(new Rect(468f, 573f, 468f, 573f), player.Diamond.ToString());
        if (player.Uranium < 10) GUI.Label(new Rect(560f, 521f, 560f, 521f), "0" + player.Uranium);
        if (player.Uranium >= 10) GUI.Label(new Rect(560f, 521f, 560f, 521f), player.Uranium.ToString());
        if (player.Silicon < 10) GUI.Label(new Rect(560f, 534f, 560f, 534f), "0" + player.Silicon);
        if (player.Silicon >= 10) GUI.Label(new Rect(560f, 534f, 560f, 534f), player.Silicon.ToString());
        if (player.Crystal < 10) GUI.Label(new Rect(560f, 547f, 560f, 547f), "0" + player.Crystal);
        if (player.Crystal >= 10) GUI.Label(new Rect(560f, 547f, 560f, 547f), player.Crystal.ToString());
        if (player.Magnesium < 10) GUI.Label(new Rect(560f, 560f, 560f, 560f), "0" + player.Magnesium);
        if (player.Magnesium >= 10) GUI.Label(new Rect(560f, 560f, 560f, 560f), player.Magnesium.ToString());
        if (player.Fluorite < 10) GUI.Label(new Rect(560f, 573f, 560f, 573f), "0" + player.Fluorite);
        if (player.Fluorite >= 10) GUI.Label(new Rect(560f, 573f, 560f, 573f), player.Fluorite.ToString());
        // The combined price shows only when ship upgrades are open and none of the three
        // single-repair panels is active. So it is never drawn together with a single price or
        // with the 50 label at x 466.
        if (!repairHealthObject.activeSelf && !repairHullObject.activeSelf && !repairShieldObject.activeSelf && shipUpgradesObject.activeSelf)
        {
            // Recomputed on every GUI pass from the three single prices. For example, 40 + 25 + 10
            // = 75, which the two-digit branch draws at x 473.
            player.repairAllPrice = player.repairHealthPrice + player.repairHullPrice + player.repairShieldPrice;
            // Prices of 100,000 or more match no branch and draw nothing.
            if (player.repairAllPrice < 10) GUI.Label(new Rect(480f, 177f, 480f, 177f), player.repairAllPrice.ToString());
            if (player.repairAllPrice < 100 && player.repairAllPrice >= 10) GUI.Label(new Rect(473f, 177f, 473f, 177f), player.repairAllPrice.ToString());
            if (player.repairAllPrice < 1000 && player.repairAllPrice >= 100) GUI.Label(new Rect(466f, 177f, 466f, 177f), player.repairAllPrice.ToString());
            if (player.repairAllPrice < 10000 && player.repairAllPrice >= 1000) GUI.Label(new Rect(459f, 177f, 459f, 177f), player.repairAllPrice.ToString());
            if (player.repairAllPrice < 100000 && player.repairAllPrice >= 10000) GUI.Label(new Rect(452f, 177f, 452f, 177f), player.repairAllPrice.ToString());
        }
        // The single-repair panels share one price slot at y 177, aligned from x 560 down to 532
        // by digit count.
        if (repairHealthObject.activeSelf && shipUpgradesObject.activeSelf)
        {
            // Uses the same 7-pixel step as the repair-all price: 5 draws at x 560, 120 at x 546
            // and 15,000 at x 532.
            if (player.repairHealthPrice < 10) GUI.Label(new Rect(560f, 177f, 560f, 177f), player.repairHealthPrice.ToString());
            if (player.repairHealthPrice < 100 && player.repairHealthPrice >= 10) GUI.Label(new Rect(553f, 177f, 553f, 177f), player.repairHealthPrice.ToString());
            if (player.repairHealthPrice < 1000 && player.repairHealthPrice >= 100) GUI.Label(new Rect(546f, 177f, 546f, 177f), player.repairHealthPrice.ToString());
            if (player.repairHealthPrice < 10000 && player.repairHealthPrice >= 1000) GUI.Label(new Rect(539f, 177f, 539f, 177f), player.repairHealthPrice.ToString());
            if (player.repairHealthPrice < 100000 && player.repairHealthPrice >= 10000) GUI.Label(new Rect(532f, 177f, 532f, 177f), player.repairHealthPrice.ToString());
            // This fixed text sits at x 466, the slot the three-digit repair-all price would use.
            // That slot is free because the repair-all price is hidden while a single panel is
            // open.
            GUI.Label(new Rect(466f, 177f, 466f, 177f), "50");
        }
        // These checks are independent of each other. If more than one repair panel is active,
        // their prices draw on top of each other in the same slot.
        if (repairHullObject.activeSelf && shipUpgradesObject.activeSelf)
        {
            // Hull prices follow the same digit steps, so 2,500 draws at x 539.
            if (player.repairHullPrice < 10) GUI.Label(new Rect(560f, 177f, 560f, 177f), player.repairHullPrice.ToString());
            if (player.repairHullPrice < 100 && player.repairHullPrice >= 10) GUI.Label(new Rect(553f, 177f, 553f, 177f), player.repairHullPrice.ToString());
            if (player.repairHullPrice < 1000 && player.repairHullPrice >= 100) GUI.Label(new Rect(546f, 177f, 546f, 177f), player.repairHullPrice.ToString());
            if (player.repairHullPrice < 10000 && player.repairHullPrice >= 1000) GUI.Label(new Rect(539f, 177f, 539f, 177f), player.repairHullPrice.ToString());
            if (player.repairHullPrice < 100000 && player.repairHullPrice >= 10000) GUI.Label(new Rect(532f, 177f, 532f, 177f), player.repairHullPrice.ToString());
            GUI.Label(new Rect(466f, 177f, 466f, 177f), "50");
        }
        if (repairShieldObject.activeSelf && shipUpgradesObject.activeSelf)
        {
            if (player.repairShieldPrice < 10) GUI.Label(new Rect(560f, 177f, 560f, 177f), player.repairShieldPrice.ToString());
            if (player.repairShieldPrice < 100 && player.repairShieldPrice >= 10) GUI.Label(new Rect(553f, 177f, 553f, 177f), player.repairShieldPrice.ToString());
            if (player.repairShieldPrice < 1000 && player.repairShieldPrice >= 100) GUI.Label(new Rect(546f, 177f, 546f, 177f), player.repairShieldPrice.ToString());
            if (player.repairShieldPrice < 10000 && player.repairShieldPrice >= 1000) GUI.Label(new Rect(539f, 177f, 539f, 177f), player.repairShieldPrice.ToString());
            if (player.repairShieldPrice < 100000 && player.repairShieldPrice >= 10000) GUI.Label(new Rect(532f, 177f, 532f, 177f), player.repairShieldPrice.ToString());
            GUI.Label(new Rect(466f, 177f, 466f, 177f), "50");
        }
    }
}
