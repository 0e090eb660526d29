/*
 * While powerUpsTrigger.magnet is set, moves this object up to one unit per frame toward "Car"
 * once it is over five units away.
 */
using UnityEngine;

public class CoinsMagnet : MonoBehaviour {
	GameObject player;

	void Start () {
		player = GameObject.Find("Car");
	}
	void Update () {
		if (powerUpsTrigger.magnet && Vector3.Distance(player.transform.position, transform.position) >5f)
			transform.position = Vector3.MoveTowards(transform.position, player.transform.position, 1f);
	}
}
