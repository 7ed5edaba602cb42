/*
 * Registers the Lua wrappers for a set of UnityEngine types into one Lua state by calling each
 * wrapper's reg method in a fixed sequence. Bind is the single entry point, and every reg call
 * writes into the state pointer it receives.
 */
using System;

namespace SLua
{
	[LuaBinderAttribute(0)]
	public class BindUnity
	{
		public BindUnity () 
		{
		}

		/// <summary>
		/// Each wrapper whose Unity type has a base class in this list is registered after that
		/// base's wrapper: Object before AssetBundle, Component before MeshFilter, Behaviour before
		/// Camera, UnityEventBase before UnityEvent. Keep this order when adding entries.
		/// </summary>
		public static void Bind(IntPtr l) { 
			// AsyncOperation comes ahead of the request types derived from it:
			// AssetBundleCreateRequest, AssetBundleRequest and, further down, ResourceRequest.
			Lua_UnityEngine_AsyncOperation.reg(l);
			Lua_UnityEngine_AssetBundleCreateRequest.reg(l);
			Lua_UnityEngine_AssetBundleRequest.reg(l);
			Lua_UnityEngine_Object.reg(l);
			Lua_UnityEngine_AssetBundle.reg(l);
			Lua_UnityEngine_AssetBundleManifest.reg(l);
			Lua_UnityEngine_PrimitiveType.reg(l);
			Lua_UnityEngine_WaitForSeconds.reg(l);
			Lua_UnityEngine_WaitForFixedUpdate.reg(l);
			Lua_UnityEngine_WaitForEndOfFrame.reg(l);
			Lua_UnityEngine_ScriptableObject.reg(l);
			Lua_UnityEngine_Component.reg(l);
			Lua_UnityEngine_MeshFilter.reg(l);
			Lua_UnityEngine_Mesh.reg(l);
			Lua_UnityEngine_Renderer.reg(l);
			Lua_UnityEngine_SkinnedMeshRenderer.reg(l);
			Lua_UnityEngine_Screen.reg(l);
			Lua_UnityEngine_MeshRenderer.reg(l);
			Lua_UnityEngine_RectOffset.reg(l);
			Lua_UnityEngine_Texture.reg(l);
			Lua_UnityEngine_Texture2D.reg(l);
			Lua_UnityEngine_LayerMask.reg(l);
			// The struct wrappers from Vector2 to Plane have no base wrapper in this list that
			// they need to follow.
			Lua_UnityEngine_Vector2.reg(l);
			Lua_UnityEngine_Vector3.reg(l);
			Lua_UnityEngine_Color32.reg(l);
			Lua_UnityEngine_Quaternion.reg(l);
			Lua_UnityEngine_Rect.reg(l);
			Lua_UnityEngine_Matrix4x4.reg(l);
			Lua_UnityEngine_Bounds.reg(l);
			Lua_UnityEngine_Vector4.reg(l);
			Lua_UnityEngine_Ray.reg(l);
			Lua_UnityEngine_Plane.reg(l);
			Lua_UnityEngine_Mathf.reg(l);
			// Transform precedes RectTransform, which derives from it.
			Lua_UnityEngine_Transform.reg(l);
			Lua_UnityEngine_RectTransform.reg(l);
			Lua_UnityEngine_ResourceRequest.reg(l);
			Lua_UnityEngine_Resources.reg(l);
			Lua_UnityEngine_TextAsset.reg(l);
			Lua_UnityEngine_Shader.reg(l);
			Lua_UnityEngine_Material.reg(l);
			Lua_UnityEngine_Sprite.reg(l);
			Lua_UnityEngine_WWW.reg(l);
			Lua_UnityEngine_WWWForm.reg(l);
			Lua_UnityEngine_Application.reg(l);
			Lua_UnityEngine_Behaviour.reg(l);
			Lua_UnityEngine_Camera.reg(l);
			Lua_UnityEngine_Debug.reg(l);
			Lua_UnityEngine_MonoBehaviour.reg(l);
			Lua_UnityEngine_TouchPhase.reg(l);
			Lua_UnityEngine_Touch.reg(l);
			Lua_UnityEngine_Input.reg(l);
			Lua_UnityEngine_GameObject.reg(l);
			Lua_UnityEngine_Time.reg(l);
			Lua_UnityEngine_Random.reg(l);
			Lua_UnityEngine_PlayerPrefs.reg(l);
			Lua_UnityEngine_SceneManagement_SceneManager.reg(l);
			Lua_UnityEngine_SceneManagement_Scene.reg(l);
			Lua_UnityEngine_ParticleSystem.reg(l);
			Lua_UnityEngine_ParticleSystemRenderer.reg(l);
			Lua_UnityEngine_Collision.reg(l);
			Lua_UnityEngine_CollisionFlags.reg(l);
			Lua_UnityEngine_Physics.reg(l);
			// Collider precedes BoxCollider, SphereCollider, MeshCollider, CapsuleCollider and
			// CharacterController, which all derive from it.
			Lua_UnityEngine_Collider.reg(l);
			Lua_UnityEngine_BoxCollider.reg(l);
			Lua_UnityEngine_SphereCollider.reg(l);
			Lua_UnityEngine_MeshCollider.reg(l);
			Lua_UnityEngine_CapsuleCollider.reg(l);
			Lua_UnityEngine_RaycastHit.reg(l);
			Lua_UnityEngine_CharacterController.reg(l);
			Lua_UnityEngine_Animation.reg(l);
			Lua_UnityEngine_TextGenerationSettings.reg(l);
			Lua_UnityEngine_TextGenerator.reg(l);
			Lua_UnityEngine_Canvas.reg(l);
			Lua_UnityEngine_RectTransformUtility.reg(l);
			Lua_UnityEngine_Color.reg(l);
			// UnityEventBase is also the parent type named by the LuaUnityEvent wrappers when they
			// register.
			Lua_UnityEngine_Events_UnityEventBase.reg(l);
			Lua_UnityEngine_Events_UnityEvent.reg(l);
		}
	}
}
