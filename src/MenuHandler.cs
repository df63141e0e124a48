/*
 * Public methods add or remove menu components on this GameObject; removing the in-game menu does
 * nothing when none is attached.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour 
{

	public void AddMenuCleared()
	{
		gameObject.AddComponent<MenuCleared>();
	}
	
	public void AddMenuGameOver()
	{
		gameObject.AddComponent<MenuGameOver>();
	}

	public void AddMenuIngame()
	{
		gameObject.AddComponent<MenuIngame>();
	}

	public void RemoveMenuIngame()
	{
		MenuIngame m = gameObject.GetComponent<MenuIngame>();
		if(m != null)
		{
			Destroy(m);
		}
	}
}
