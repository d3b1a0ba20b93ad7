using UnityEngine;

[System.Serializable]
public class TreeF : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
