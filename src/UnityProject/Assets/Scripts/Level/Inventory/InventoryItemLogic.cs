/*
 * Sets a renderer's sprite on Init, then destroys its game object two seconds later.
 */
using System;
using UnityEngine;

public class InventoryItemLogic : MonoBehaviour
{
	public SpriteRenderer Pic;

	public void Init(Vector3 pos, Sprite picSprite)
	{
		this.Pic.sprite = picSprite;
		UnityEngine.Object.Destroy(this.gameObject, 2f);
	}
}
