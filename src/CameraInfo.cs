/*
 * Camera component that shows depth mode, rendering path and a post effect count, also in edit
 * mode.
 */
using UnityEngine;
[System.Serializable]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Camera Info")]
public class CameraInfo:MonoBehaviour
{
	public DepthTextureMode currentDepthMode;
	
	public RenderingPath currentRenderPath;
	
	public int recognizedPostFxCount;
	
	public virtual void Main()
	{
	}
	
}
