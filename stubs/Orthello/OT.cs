// Stand-in for the Orthello 2D framework's OT manager, written from the game's calls. The host fills
// Prefabs and sets Engine.Pointer; the OT component in a scene hands the pointer's events to the
// object under it each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class OT : MonoBehaviour
{
	public static Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();

	OTObject hovered;

	public static GameObject CreateObject(string objectPrototype)
	{
		Func<GameObject> build;
		if (!Prefabs.TryGetValue(objectPrototype, out build))
		{
			Debug.LogError("OT.CreateObject: no prototype " + objectPrototype);
			return null;
		}
		GameObject obj = build();
		obj.name = objectPrototype;
		return obj;
	}

	public static void DestroyObject(GameObject obj)
	{
		Destroy(obj);
	}

	public static OTObject ObjectByName(string name)
	{
		GameObject obj = GameObject.Find(name);
		return obj != null ? obj.GetComponent<OTObject>() : null;
	}

	public static bool Over(OTObject obj)
	{
		return obj != null && Engine.Pointer == obj.gameObject;
	}

	void Update()
	{
		OTObject over = Engine.Pointer != null ? Engine.Pointer.GetComponent<OTObject>() : null;
		if (over != hovered)
		{
			if (hovered != null && hovered.onMouseExitOT != null)
				hovered.onMouseExitOT(hovered);
			hovered = over;
			if (over != null && over.onMouseEnterOT != null)
				over.onMouseEnterOT(over);
		}

		// Hovering is input too; the game's handlers look for the button's release themselves.
		if (over != null && over.gameObject.activeInHierarchy && over.registerInput && over.collider != null && over.collider.enabled && over.onInput != null)
			over.onInput(over);
	}
}
