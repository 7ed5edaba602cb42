/*
 * Destroys its own GameObject when SideEvents.OnLeftSide fires and the object's side, judged by
 * the sign of its z position, matches destroyLeft.
 */
using System;
using UnityEngine;


[ExecuteInEditMode]
public class DestroySceneObject : MonoBehaviour
{
	[Game.Util.InspectorVisible]
	public Game.Core.SceneDirectionController directionObj;

	private bool isLeft;

	private bool destroyLeft;

	private void Awake()
	{
		// The static event keeps this handler until OnDestroy removes it. Because of
		// ExecuteInEditMode, this subscription also happens in the editor.
		Game.Core.SideEvents.OnLeftSide = (Callbacks.PlayerActionHandler)Delegate.Combine(Game.Core.SideEvents.OnLeftSide, new Callbacks.PlayerActionHandler(this.DestroyObject));
	}

	private void OnDestroy()
	{
		Game.Core.SideEvents.OnLeftSide = (Callbacks.PlayerActionHandler)Delegate.Remove(Game.Core.SideEvents.OnLeftSide, new Callbacks.PlayerActionHandler(this.DestroyObject));
	}

	private void DestroyObject(int playerID, Vector3 basePosition)
	{
		if (base.transform.position.z > 0f)
		{
			this.isLeft = true;
		}
		else
		{
			this.isLeft = false;
		}
		// Nothing here assigns destroyLeft, so it keeps its default false. An object at z 2 is
		// kept, and one at z 0 or -3 is destroyed.
		if (this.isLeft == this.destroyLeft)
		{
			this.DestroySelf();
		}
	}

	private void DestroySelf()
	{
		if (base.gameObject)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void ShowSelf(int playerID, Vector3 basePosition)
	{
		if (!base.gameObject)
		{
			return;
		}
		if (playerID == 0 && base.transform.position.z > 0f)
		{
			base.gameObject.SetActive(Game.Core.SideEvents.ShowLeftSide);
		}
		else if (playerID == 1 && base.transform.position.z < 0f)
		{
			base.gameObject.SetActive(Game.Core.SideEvents.ShowRightSide);
		}
	}
}
