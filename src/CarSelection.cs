using UnityEngine;

/// <summary>
/// The car chosen in the menu, 1 to 3; the store's prices and the level's train follow it.
/// </summary>
public class CarSelection : MonoBehaviour {
	public static int carNumber = 1;

	public void selectCar (int number) {
		carNumber = number;
	}
}
