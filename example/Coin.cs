// The car game's coin script, not this project's: the smallest that will do for the coin run. A coin counts
// itself with DGameManager and goes away when the car drives into it.
using UnityEngine;

public class Coin : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "car")
		{
			DGameManager.instance.AddCoin();
			Destroy(gameObject);
		}
	}
}
