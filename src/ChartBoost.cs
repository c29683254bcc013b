/*
 * Component whose only member is an empty Main method.
 */
using UnityEngine;
[System.Serializable]
public class ChartBoost:MonoBehaviour
{
	public virtual void Main()
	{
	}
	
}
