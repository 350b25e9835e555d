// The level's own objects (enemies, traps, doors, keys, exit...) placed in the player's level; written by the level-objects helper.
using UnityEngine;

public static class LevelObjectsLayout
{
	public static void Build(GameObject levelRoot)
	{
	}
}
