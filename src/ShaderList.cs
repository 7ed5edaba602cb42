/*
 * Holds a serialized array of shader names set on the component.
 */
using UnityEngine ;

public class ShaderList : MonoBehaviour
{
	public string[] m_shaderNames;
}
