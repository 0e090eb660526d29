// The game's levels as the editor's scenes would hold them: the menu (level 0) and the four race maps
// (levels 1 to 4), with the objects and inspector values that the scripts' fields and Find calls name.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one level's objects when Engine loads it; every object made here enters
/// Engine.roots through the GameObject constructor, so creation order is the order in which
/// Engine.All, GameObject.Find and Program.Meet reach them.
/// </summary>
public static class Levels
{
	public static void Register()
	{
		// The index is the level number given to Application.LoadLevel, so levels 1 to 4 all run
		// Race and hold the same objects; Engine.Load clears the roots first, so each load
		// rebuilds the level from nothing.
		Engine.levels = new Action[] { Menu, Race, Race, Race, Race };
	}

	static GameObject Make(string name, GameObject parent)
	{
		GameObject gameObject = new GameObject(name);
		// Setting the parent moves the new object out of Engine.roots and among the parent's
		// children; with no parent it stays a root.
		if (parent != null)
			gameObject.transform.parent = parent.transform;
		return gameObject;
	}

	// Inspector asset fields (textures, sprites, clips) get plain assets named after the field.
	static T Add<T>(GameObject gameObject) where T : Component, new()
	{
		T component = gameObject.AddComponent<T>();
		// GetFields gives public fields only, so non-public asset fields stay null, and fields of
		// other types keep what the component set.
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			// The texture carries the field's name, so GUI.DrawTexture records that name when a
			// script draws it.
			Texture2D texture = new Texture2D { name = field.Name };
			if (field.FieldType == typeof(Texture))
				field.SetValue(component, texture);
			if (field.FieldType == typeof(Sprite))
				field.SetValue(component, new Sprite { name = field.Name, texture = texture });
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(component, new AudioClip { name = field.Name });
		}
		return component;
	}

	// A prefab is an asset: it is copied into the level, not part of it.
	static Transform Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		// Out of the roots the prefab is not in Engine.All, so Frame never runs its scripts and
		// Find and Meet never see it; an instantiated copy is a new GameObject and so lands back
		// among the roots.
		Engine.roots.Remove(prefab);
		return prefab.transform;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject gameObject = Make(name, parent);
		// An inactive object and all its children fail activeInHierarchy, so Find, Meet and
		// Engine.Frame pass them over until SetActive(true).
		gameObject.SetActive(false);
		return gameObject;
	}

	static void Menu()
	{
		GameObject showRoom = Make("ShowRoom", null);
		GameObject cars = Make("cars", showRoom);
		GameObject[] carsObj = { Make("car1", cars), Hidden("car2", cars), Hidden("car3", cars) };
		GameObject sphere = Make("sphere", showRoom);
		GameObject canvas = Make("Canvas", null);
		AudioSource sound = Add<AudioSource>(canvas);
		GameObject mainpanel = Make("mainpanel", canvas);
		GameObject scrollViewMaps = Make("scrollViewMaps", canvas);
		GameObject maps = Make("Maps", scrollViewMaps);
		GameObject[] cards = new GameObject[4];
		for (int i = 0; i < cards.Length; i++)
		{
			// Only the first card is shown: i = 1 gives the hidden "map2", i = 3 the hidden
			// "map4".
			cards[i] = i == 0 ? Make("map1", maps) : Hidden("map" + (i + 1), maps);
			Make("play", cards[i]);
			// The first card gets no Image and no unlock or level children; only cards 2 to 4 do.
			if (i == 0)
				continue;
			Add<Image>(cards[i]);
			Make("unlock", cards[i]);
			Make("level", cards[i]);
		}
		mapscript mapList = Add<mapscript>(maps);
		mapList.Image1 = cards[0];
		mapList.Image2 = cards[1];
		mapList.Image3 = cards[2];
		mapList.Image4 = cards[3];
		mapList.next_button = Make("mapNext", scrollViewMaps);
		mapList.back_button = Hidden("mapBack", scrollViewMaps);
		mapList.sound = sound;
		Add<CanvasScript>(maps);
		GameObject scrollViewCars = Make("scrollViewCars", canvas);
		CarSelectionscript showroom = Add<CarSelectionscript>(showRoom);
		showroom.car1 = carsObj[0];
		showroom.car2 = carsObj[1];
		showroom.car3 = carsObj[2];
		showroom.nextbutton = Make("carNext", scrollViewCars);
		showroom.backbutton = Make("carBack", scrollViewCars);
		showroom.sound = sound;
		GameObject pannelButton = Make("pannelButton", canvas);
		Make("playCar", pannelButton);
		GameObject exit = Hidden("exit", canvas);

		CanvasButtons buttons = Add<CanvasButtons>(canvas);
		buttons.pannel = maps.transform;
		buttons.scrollViewCars = scrollViewCars.transform;
		buttons.scrollViewMaps = scrollViewMaps.transform;
		buttons.ShowRoom = showRoom.transform;
		buttons.ShowRoomCamera = Make("ShowRoomCamera", null).transform;
		buttons.pannelButton = pannelButton.transform;
		buttons.mainpanel = mainpanel.transform;
		buttons.Mainmenu = mainpanel;
		buttons.text = Hidden("loading", canvas);
		buttons.cars = cars;
		buttons.sphere = sphere;
		buttons.Maps = maps;
		buttons.exit = exit;
		buttons.yes = Make("yes", exit);
		buttons.no = Make("no", exit);
		// The same two objects that CarSelectionscript holds, so both scripts act on one pair of
		// buttons.
		buttons.BackButton = showroom.backbutton;
		buttons.NextButton = showroom.nextbutton;
		buttons.carsObj = carsObj;
		buttons.sound = sound;
		buttons.XpStyle.normal.background = new Texture2D { name = "XpStyle" };
	}

	static void Race()
	{
		GameObject car = Make("Car", null);
		car.tag = "cartag";
		Add<Rigidbody>(car);
		// Engine.Meet hands the car's Collider to the other object's OnTriggerEnter; without one
		// it would pass null.
		Add<Collider>(car);
		// Each model is tagged with its own name; index 3, "secondrycar", is hidden below and left
		// out of the controller's cars.
		string[] tags = { "car1", "car2", "car3", "secondrycar" };
		Transform[] models = new Transform[tags.Length];
		for (int i = 0; i < tags.Length; i++)
		{
			GameObject model = Make(tags[i], car);
			model.tag = tags[i];
			wheelScript wheels = Add<wheelScript>(model);
			wheels.wheels = new Transform[4];
			for (int j = 0; j < wheels.wheels.Length; j++)
				wheels.wheels[j] = Make("wheel" + (j + 1), model).transform;
			models[i] = model.transform;
		}
		models[3].gameObject.SetActive(false);
		// As a child the camera follows the car's position while the car's Rigidbody moves it.
		GameObject camera = Make("Camera", car);
		Add<AudioListener>(camera);
		Add<AudioSource>(camera);
		Add<CameraScript>(camera);

		Add<CarControllerScript>(car).cars = new GameObject[] { models[0].gameObject, models[1].gameObject, models[2].gameObject };
		Add<PlayerControll>(car);
		BlinkStartScript blink = Add<BlinkStartScript>(car);
		blink.playeraCar = new Transform[] { models[0], models[1], models[2] };
		blink.secondCar = models[3];
		// A disabled script gets no Start, Update or OnGUI from Engine; enabling it later while
		// the car is active sends it OnEnable.
		blink.enabled = false;
		GUIManagerScript hud = Add<GUIManagerScript>(car);
		hud.bigCoins = hud.destroyVehicleTurbo = hud.destroyVehicleTrcuk = hud.destroyPoliceTruck = 1;
		hud.collectTruck = hud.destroyPoliceTurbo = hud.destroyVehiclesShield = 1;
		hud.coins = hud.CollectNOS = 3;
		hud.CoverDistance = 400;
		powerUpsTrigger pickups = Add<powerUpsTrigger>(car);
		// This is the car's only AudioSource, so the car's audio property returns the same one.
		pickups.source = Add<AudioSource>(car);
		pickups.particlePoint = Make("particlePoint", car).transform;
		pickups.magnetFx = Hidden("magnetFx", car).transform;
		pickups.turboFx = Hidden("turboFx", car).transform;
		pickups.sheildFx = Hidden("sheildFx", car).transform;
		pickups.cameraTurboFx = Hidden("cameraTurboFx", camera).transform;
		pickups.magnetCollide = Prefab("magnetCollide");
		pickups.turboCollide = Prefab("turboCollide");
		pickups.shieldCollide = Prefab("shieldCollide");
		pickups.coinsCollide = Prefab("coinsCollide");
		pickups.DistanceCovered = Prefab("DistanceCovered");
		// Added with AddComponent rather than Add, so text3DScript's public asset fields get no
		// placeholder assets.
		pickups.DistanceCovered.gameObject.AddComponent<TextMesh>();
		pickups.DistanceCovered.gameObject.AddComponent<text3DScript>();
		Add<gamemanager>(Make("gamemanager", null));

		// The road: six stretches of pickups, vehicles and checkpoints, 10 units apart.
		string[] stretch = { "money", "money", "money", "big_coin", "turbo", "traffic", "magnet", "police", "shield", "taxi", "bon_bigfoot", "startpoint", "Checkpoint_1" };
		// Six stretches of 13 pieces make 78 roots; i runs 0 to 77, so z runs from 30 to 800, and
		// the first Checkpoint_1 (i = 12) stands at z = 150, the second (i = 25) at z = 280.
		for (int i = 0; i < 6 * stretch.Length; i++)
		{
			string name = stretch[i % stretch.Length];
			GameObject piece = Make(name, null);
			// The tag lets Program.Meet match by tag too; as pieces are added in order of z, "meet
			// money" reaches the active coin with the lowest z.
			piece.tag = name;
			piece.transform.position = new Vector3(0f, 0f, 30f + 10f * i);
			// A collider on every piece gives the car's OnTriggerEnter a non-null argument when
			// Meet joins them.
			Add<Collider>(piece);
			if (name == "money")
			{
				Add<CoinsRotate>(piece);
				Add<CoinsMagnet>(piece);
			}
			// Only Checkpoint_1 pieces run checkpoints; startpoint pieces carry a collider alone.
			if (name == "Checkpoint_1")
				Add<checkpoints>(piece);
		}
	}
}
