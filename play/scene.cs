// The start: does the Unity engine's part for the game's scripts. It builds the objects they expect,
// named and wired as the Inspector would (blank placeholders for art), then plays the commands read
// from standard input, one a line, printing what each shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the game's objects once in its constructor, then changes them through command(). Objects
/// are created in the live scene, except prefabs, which are kept only in the prefabs map.
/// </summary>
public class scene
{
	/// <summary>
	/// Prefab placeholders by name, filled by prefab() and read by "spawn". They never enter
	/// Scene.objects, so find() and "show" cannot reach them. A repeated name keeps the last one.
	/// </summary>
	readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	static void Main()
	{
		var game = new scene();
		// Reads until end of input. Commands that show nothing print no line, so the output has
		// one line per command that shows something.
		for (string line; (line = Console.ReadLine()) != null; )
		{
			string shown = game.command(line);
			if (shown.Length > 0) Console.WriteLine(shown);
		}
	}

	public scene()
	{
		// a fresh start, as when the game launches: every script's static fields take their first values
		Scene.clear();
		// firstValues is filled by the static initializer before this instance constructor runs.
		// Restoring it here also undoes any "set" commands from earlier play.
		foreach (var first in firstValues) first.Key.SetValue(null, first.Value);
		build();
	}

	/// <summary>The scripts' static fields as the game launches, taken once before any play.</summary>
	static readonly List<KeyValuePair<FieldInfo, object>> firstValues = launchValues();

	/// <summary>
	/// Reads every static field of each type in player's assembly, except const and readonly ones.
	/// GetValue(null) runs each type's static initializer, so the values captured are the
	/// initializers' own.
	/// </summary>
	static List<KeyValuePair<FieldInfo, object>> launchValues()
	{
		var values = new List<KeyValuePair<FieldInfo, object>>();
		foreach (var type in typeof(player).Assembly.GetTypes())
			foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly) values.Add(new KeyValuePair<FieldInfo, object>(field, field.GetValue(null)));
		return values;
	}

	/// <summary>
	/// The object joins the scene at construction, before any script is added. SetActive(false)
	/// here only flags it, since there are no scripts yet to get OnDisable.
	/// </summary>
	static GameObject obj(string name, bool active = true, string tag = "Untagged")
	{
		var made = new GameObject(name) { tag = tag };
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// Each script gets Awake inside AddComponent, before its fields are wired below. Start runs
	/// later, on the script's first message, by which time the wiring is done.
	/// </summary>
	void build()
	{
		var ship = obj("ship", true, "shipPart");
		ship.AddComponent<player>();
		ship.AddComponent<playerMovement>();
		// playerMovement's Start looks this Rigidbody2D up, so the ship needs one.
		ship.AddComponent<Rigidbody2D>();
		ship.AddComponent<Collider2D>();
		ship.transform.position = new Vector3(-10, 0, 0);

		// the foundry and its menu
		var foundryMenu = obj("foundryMenu", false);
		var foundryOreMenu = obj("foundryOreMenu", false);
		var largeMenu = obj("largeMenu");
		var locator = obj("foundryLocator");
		var oreHolder = obj("foundryOreHolder");
		oreHolder.transform.position = new Vector3(0, -2, 0);
		var storeButton = obj("storeButton");
		var storeCloseButton = obj("storeCloseButton");
		var store = obj("store", false);
		var center = obj("foundryCenter");
		center.AddComponent<Rigidbody2D>();
		// Both foundry colliders carry their own foundry script with identical wiring. Only the
		// center has a Rigidbody2D.
		foreach (var part in new[] { center, obj("foundryInnerCollider") })
		{
			part.AddComponent<Collider2D>();
			var dock = part.AddComponent<foundry>();
			dock.PlayerObject = ship;
			dock.foundryMenuObject = foundryMenu;
			dock.foundryOreMenuObject = foundryOreMenu;
			dock.foundryLocatorObject = locator;
			dock.storeObject = store;
			dock.storeButtonObject = storeButton;
		}
		var ring = obj("foundryRing1");
		ring.AddComponent<Rigidbody2D>();
		ring.AddComponent<Collider2D>();
		ring.AddComponent<foundryRing1>();
		var pointer = locator.AddComponent<foundryLocator>();
		pointer.PlayerObject = ship;
		pointer.centerObject = center;
		pointer.foundryOreHolderObject = oreHolder;
		var foundryButtons = new List<GameObject> { storeButton, storeCloseButton, obj("sellOreButton"), obj("oreBack"), obj("sellAllButton") };
		// Nine ore buttons named like "copperOneButton", each wired the same as the menu buttons
		// above.
		foreach (var ore in new[] { "copper", "silver", "gold", "diamond", "uranium", "silicon", "crystal", "magnesium", "fluorite" })
			foundryButtons.Add(obj(ore + "OneButton"));
		foreach (var button in foundryButtons)
		{
			var script = button.AddComponent<foundryMenuButtons>();
			script.PlayerObject = ship;
			script.foundryOreMenuObject = foundryOreMenu;
			script.storeObject = store;
			script.storeCloseButtonObject = storeCloseButton;
			script.largeMenuObject = largeMenu;
		}

		// the store: tabs with their highlights and pages, ship levels, upgrades and repairs
		var levelIndicator = obj("levelIndicator");
		var levelBuy = obj("levelBuy", false);
		var closing = store.AddComponent<storeClose>();
		var tabs = new Dictionary<string, GameObject[]>();
		foreach (var tab in new[] { "weaponShop", "itemShop", "shipUpgrades", "shipCustomization" })
		{
			// Slot 0 is the tab's highlight and slot 1 its page. Both start inactive, so neither
			// gets messages until activated.
			tabs[tab] = new[] { obj(tab + "Active", false), obj(tab, false) };
			var script = obj(tab + "Button").AddComponent<storeMenuButtons>();
			script.PlayerObject = ship;
			script.localButtonActiveObject = tabs[tab][0];
			script.localMenuObject = tabs[tab][1];
			script.levelIndicatorObject = levelIndicator;
		}
		for (int level = 1; level <= 3; level++)
		{
			var script = obj("level" + level + "Button").AddComponent<storeMenuButtons>();
			// Each level button sits at x equal to its level, level1Button at 1,0,0. The indicator
			// set at x 1 below therefore starts over level1Button.
			script.transform.position = new Vector3(level, 0, 0);
			script.PlayerObject = ship;
			script.localLevelBuyObject = levelBuy;
			script.levelIndicatorObject = levelIndicator;
		}
		levelIndicator.transform.position = new Vector3(1, 0, 0);
		// menu is the panel a button works with. It is null for buttons without one.
		void upgrade(string name, GameObject menu)
		{
			var script = obj(name).AddComponent<shipUpgradeButtons>();
			script.PlayerObject = ship;
			script.tempMenuObject = menu;
		}
		foreach (var stat in new[] { "health", "shield", "attack", "mobility", "hull", "speed", "cargo", "firerate" })
		{
			// Sixteen buttons in all, for example healthIncrement and healthDecrement.
			upgrade(stat + "Increment", null);
			upgrade(stat + "Decrement", null);
		}
		var repairs = new Dictionary<string, GameObject>();
		foreach (var stat in new[] { "Health", "Hull", "Shield" })
		{
			// For "Health" this makes the inactive panel healthRepair. Its three buttons,
			// shipRepairHealthButton, shipRepairHealthBackButton and shipRepairAllHealthButton,
			// share that panel.
			repairs[stat] = obj(stat.ToLower() + "Repair", false);
			upgrade("shipRepair" + stat + "Button", repairs[stat]);
			upgrade("shipRepair" + stat + "BackButton", repairs[stat]);
			upgrade("shipRepairAll" + stat + "Button", repairs[stat]);
		}
		foreach (var name in new[] { "shipRepairAllButton", "shipRepair50HealthButton", "shipRepair1HullButton", "shipRepair1ShieldButton" })
			upgrade(name, null);
		closing.weaponShopActiveObject = tabs["weaponShop"][0];
		closing.itemShopActiveObject = tabs["itemShop"][0];
		closing.shipUpgradesActiveObject = tabs["shipUpgrades"][0];
		closing.shipCustomizationActiveObject = tabs["shipCustomization"][0];
		closing.shipUpgradesObject = tabs["shipUpgrades"][1];
		closing.shipCustomizationObject = tabs["shipCustomization"][1];
		closing.healthRepairObject = repairs["Health"];
		closing.hullRepairObject = repairs["Hull"];
		closing.shieldRepairObject = repairs["Shield"];

		// the HUD and the item slots
		var hud = obj("hud").AddComponent<playerGUIText>();
		hud.PlayerObject = ship;
		hud.shipUpgradesObject = tabs["shipUpgrades"][1];
		hud.repairHealthObject = repairs["Health"];
		hud.repairHullObject = repairs["Hull"];
		hud.repairShieldObject = repairs["Shield"];
		var bottomGUI = obj("bottomGUI");
		bottomGUI.AddComponent<itemStorage>();

		// the ship editor: part buttons with their level menus and buy prompts (each over its button,
		// 0.1 nearer in z), the level grids, a grid tile and the ship edges placed on it
		var partIndicator = obj("partIndicator");
		partIndicator.transform.position = new Vector3(-3, 4, 0);
		// The buttons go at x -3, -1, 1 and 3 for bodies, engines, wings and misc, all at y 4.
		// partIndicator starts over bodiesButton.
		float x = -3;
		foreach (var part in new[] { "bodies", "engines", "wings", "misc" })
		{
			var button = obj(part + "Button").AddComponent<partMenuButtons>();
			button.transform.position = new Vector3(x, 4, 0);
			button.PlayerObject = ship;
			button.buttonIndicatorObject = partIndicator;
			button.localPartLevel1Menu = obj(part + "Level1Menu", false);
			button.localPartLevel2Menu = obj(part + "Level2Menu", false);
			button.localPartLevel3Menu = obj(part + "Level3Menu", false);
			// Bodies get no buy prompt, so their localBuyButton is left unset.
			if (part != "bodies")
			{
				var buy = obj(part + "ButtonBuy", false).AddComponent<partMenuBuy>();
				buy.transform.position = new Vector3(x, 4, -0.1f);
				buy.PlayerObject = ship;
				buy.buttonIndicatorObject = partIndicator;
				buy.localButtonObject = button.gameObject;
				buy.localBuyPeriod = obj(part + "BuyPeriod", false);
				button.localBuyButton = buy.gameObject;
			}
			x += 2;
		}
		var editor = obj("shipEditor").AddComponent<shipEditorTraits>();
		editor.PlayerObject = ship;
		editor.level2GridObject = obj("level2Grid");
		editor.level3GridObject = obj("level3Grid");
		var tile = obj("gridTile");
		tile.AddComponent<grids>();
		tile.AddComponent<Collider2D>();
		// Registered only so "spawn shipEdge" can copy it.
		prefab("shipEdge", "Untagged");

		// the gun and its shots, which leave weapon dust and sparks
		var barScaler = obj("barScaler");
		barScaler.AddComponent<statusBarScale>();
		var gun = obj("gun").AddComponent<projectileSpawn>();
		// The gun starts at the ship's start point, -10,0,0, as a copied value; later ship moves
		// do not carry it along.
		gun.transform.position = ship.transform.position;
		gun.PlayerObject = ship;
		gun.bottomGUI = bottomGUI;
		gun.barScalerObject = barScaler;
		var weaponDust = particle("weaponDust", "particleDust");
		var weaponParticle = particle("weaponParticle", "weaponParticle");
		projectileMovement shot(string name, float speed, float life)
		{
			var script = prefab(name, "Projectile").AddComponent<projectileMovement>();
			script.PlayerObject = ship;
			script.weaponDust = weaponDust;
			script.weaponParticle = weaponParticle;
			script.Speed = speed;
			script.Life = life;
			return script;
		}
		// These statics were just reset to their launch values, so the wiring must follow the
		// reset, as it does here. energyShot gets speed 10 and life 2; missileShot gets speed 5
		// and life 4.
		projectileSpawn.EnergyWeapon = shot("energyShot", 10, 2).gameObject;
		projectileSpawn.MissileWeapon = shot("missileShot", 5, 4).gameObject;

		// the asteroids and their pieces: slot 0 of their particles is dust, slots 1 to 9 debris (every
		// third one ore); the ship's break-up uses ten ship pieces
		var dust = particle("dust", "particleDust");
		var dustLarge = particle("dustLarge", "particleDustLarge");
		var debris = new GameObject[10];
		var shipPieces = new GameObject[10];
		for (int slot = 0; slot < 10; slot++)
		{
			// Slot 0 stays empty and each asteroid fills it below. Slots 3, 6 and 9 are tagged
			// Ore; the other slots are tagged asteroidParticle.
			if (slot > 0) debris[slot] = particle("debris" + slot, slot % 3 == 0 ? "Ore" : "asteroidParticle");
			shipPieces[slot] = particle("shipPiece" + slot, "shipParticle");
		}
		foreach (var name in new[] { "smallAsteroid", "mediumAsteroid", "largeAsteroid", "asteroidPiece1", "asteroidPiece2", "asteroidPiece3", "asteroidPieceLarge1", "asteroidPieceLarge2", "asteroidPieceLarge3" })
		{
			var asteroid = prefab(name, "Destructible").AddComponent<particleDestroy>();
			asteroid.PlayerObject = ship;
			asteroid.objectParticles = (GameObject[])debris.Clone();	// the Inspector's arrays replace the constructor's
			asteroid.objectParticles[0] = name == "largeAsteroid" ? dustLarge : dust;
			// Unlike objectParticles, every asteroid holds this same array.
			asteroid.shipParticles = shipPieces;
		}
	}

	/// <summary>A prefab placeholder with a collider: out of the scene until copied.</summary>
	GameObject prefab(string name, string tag)
	{
		// A prefab never joins the scene, so components added to it get no Awake and it gets no
		// frames until Instantiate copies it.
		var made = new GameObject(name, true) { tag = tag };
		made.AddComponent<Collider2D>();
		prefabs[name] = made;
		return made;
	}

	GameObject particle(string name, string tag)
	{
		var made = prefab(name, tag);
		// When the prefab is copied, RB points at the copy's own Rigidbody2D, because Instantiate
		// remaps fields that refer to the original's components.
		made.AddComponent<particleMovement>().RB = made.AddComponent<Rigidbody2D>();
		return made;
	}

	static GameObject find(string name)
	{
		// Returns the first live, in-scene object with that name. Destroyed objects and prefabs
		// are not in the list. The exception becomes command()'s reply.
		return Scene.objects.Find(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
	}

	static Component collider(GameObject obj)
	{
		return obj.GetComponent(typeof(Collider2D)) ?? throw new ArgumentException(obj.name + " has no collider");
	}

	static FieldInfo field(string name)
	{
		string[] parts = name.Split('.');
		var type = typeof(player).Assembly.GetType(parts[0]);
		// "player.Kascade" names type player and field Kascade. Only the first and last parts
		// count, so a name with no dot looks for a field named like the type itself. Only public
		// static fields are found.
		return type?.GetField(parts[parts.Length - 1], BindingFlags.Static | BindingFlags.Public) ?? throw new ArgumentException("no static field " + name);
	}

	static string number(double value)
	{
		// Rounds to two places. Adding 0.0 turns a negative zero into zero, so -0.004 prints "0"
		// rather than "-0". The invariant culture keeps "." as the decimal point.
		return (Math.Round(value, 2) + 0.0).ToString(CultureInfo.InvariantCulture);
	}

	static string show(GameObject obj)
	{
		var at = obj.transform.position;
		// For example: "ship active at -10,0,0 turn 0 velocity 0,0 spin 0 drag 0". Turn is the z
		// angle in degrees, from 0 up to 360.
		string line = obj.name + (obj.activeSelf ? " active" : " inactive") + " at " + number(at.x) + "," + number(at.y) + "," + number(at.z)
			+ " turn " + number(obj.transform.rotation.eulerAngles.z);
		var scale = obj.transform.localScale;
		// Scale is added only when it differs from 1,1,1, and the body values only when a
		// Rigidbody2D is present.
		if (scale != new Vector3(1, 1, 1)) line += " scale " + number(scale.x) + "," + number(scale.y) + "," + number(scale.z);
		var body = (Rigidbody2D)obj.GetComponent(typeof(Rigidbody2D));
		if (body != null) line += " velocity " + number(body.velocity.x) + "," + number(body.velocity.y) + " spin " + number(body.angularVelocity) + " drag " + number(body.drag);
		return line;
	}

	/// <summary>Plays one command line and returns what it shows.</summary>
	public string command(string line)
	{
		// A null separator splits on any whitespace, and runs of it leave no empty words. A
		// missing argument throws for arg() but gives 0 for value().
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string arg(int i) { return i < words.Length ? words[i] : throw new ArgumentException(words[0] + ": missing argument"); }
		float value(int i) { return i < words.Length ? float.Parse(words[i], CultureInfo.InvariantCulture) : 0; }
		try
		{
			switch (words.Length == 0 ? "" : words[0])
			{
				case "": return "";
				// Scene.send skips inactive or destroyed objects, and runs Start before a script's
				// first message.
				case "click": Scene.send(find(arg(1)), "OnMouseDown"); return "";
				case "enter":
				case "exit":
					var one = find(arg(1));
					var other = find(arg(2));
					// Both colliders are looked up before either message goes out, so a missing
					// collider sends nothing. Each object is told of the other's collider.
					Component oneCollider = collider(one), otherCollider = collider(other);
					string message = words[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D";
					Scene.send(one, message, otherCollider);
					Scene.send(other, message, oneCollider);
					return "";
				case "frames":
					// Each frame is 0.1 s, so "frames 5" advances the clock by 0.5 s. Timed
					// destroys fall due against that clock. No count means one frame; zero or less
					// means none.
					for (int n = words.Length > 1 ? int.Parse(words[1]) : 1; n > 0; n--) Scene.step(0.1f);
					return "";
				// held is a set, so pressing twice needs only one release.
				case "press": Input.held.Add(arg(1)); return "";
				case "release": Input.held.Remove(arg(1)); return "";
				case "spawn":
					if (!prefabs.TryGetValue(arg(1), out var prefab)) return "no prefab named " + words[1];
					// Replies with the copy's name, for example "energyShot(Clone)". A missing x
					// or y is 0 and z is always 0. The copy's scripts get Awake on joining the
					// scene.
					return UnityEngine.Object.Instantiate(prefab, new Vector3(value(2), value(3), 0), Quaternion.identity).name;
				// Removal is immediate; references still held elsewhere then compare equal to
				// null.
				case "destroy": UnityEngine.Object.Destroy(find(arg(1))); return "";
				case "set":
					var set = field(arg(1));
					string[] parts = arg(2).Split(',');
					// A Vector2 takes the first and last comma parts, so "1,2" gives (1,2) and "3"
					// gives (3,3). Other types go through Convert.ChangeType, for example "set
					// player.Kascade 500".
					set.SetValue(null, set.FieldType == typeof(Vector2) ? new Vector2(float.Parse(parts[0], CultureInfo.InvariantCulture), float.Parse(parts[parts.Length - 1], CultureInfo.InvariantCulture))
						: Convert.ChangeType(arg(2), set.FieldType, CultureInfo.InvariantCulture));
					return "";
				case "get": return Convert.ToString(field(arg(1)).GetValue(null), CultureInfo.InvariantCulture);
				case "show":
					// Every live object with the name is shown, one per line, so several copies
					// that share a "(Clone)" name all appear.
					var lines = Scene.objects.FindAll(o => o.name == arg(1)).ConvertAll(show);
					return lines.Count > 0 ? string.Join("\n", lines) : "no object named " + words[1];
				case "gui":
					GUI.drawn.Clear();
					// With a message other than Update, step() returns before the clock,
					// coroutines or timers move. Time.deltaTime is left at 0.
					Scene.step(0, "OnGUI");
					// One "x,y text" line per label, in drawing order.
					return string.Join("\n", GUI.drawn.ConvertAll(label => number(label.Key.x) + "," + number(label.Key.y) + " " + label.Value));
				default: return "unknown command: " + words[0];
			}
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException)
		{
			return e.Message;
		}
	}
}
