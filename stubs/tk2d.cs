// Stand-in for 2D Toolkit's sprites and buttons (tk2dSprite, tk2dButton), which come with the
// Unity engine's assets and are not served here. Only the members that the scripts use; nothing is
// drawn: a sprite keeps its sprite, colour and order for the start and the tests to read.
using System.Collections.Generic;
using UnityEngine;

/// <summary>One collection for the whole game: each sprite name gets an id of its own.</summary>
public class tk2dSpriteCollectionData
{
	internal readonly List<string> spriteNames = new List<string> ();

	public int GetSpriteIdByName (string name)
	{
		if (!spriteNames.Contains (name))
			spriteNames.Add (name);
		return spriteNames.IndexOf (name);
	}
}

public class tk2dSprite : Component
{
	static readonly tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData ();

	public Color color = new Color (1, 1, 1, 1);
	public int SortingOrder;
	/// <summary>-1 while the sprite that the object was made with shows.</summary>
	public int spriteId = -1;

	public tk2dSpriteCollectionData Collection => collection;
	public string CurrentSprite => spriteId < 0 ? "default" : collection.spriteNames [spriteId];

	public void SetSprite (int newSpriteId) => spriteId = newSpriteId;

	public override string ToString () => "tk2dSprite " + CurrentSprite + " " + color + " order " + SortingOrder;
}

/// <summary>A tap on the button's object sends ActionDown to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string ActionDown = "";

	void OnMouseDown ()
	{
		if (targetObject != null && ActionDown != "")
			targetObject.SendMessage (ActionDown);
	}
}
