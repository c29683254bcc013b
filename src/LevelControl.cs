/*
 * Keeps a static Level number, starting at zero, with empty methods.
 */
using UnityEngine;
[System.Serializable]
public class LevelControl:MonoBehaviour
{
	public static int Level = 0;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
	}
	
}
