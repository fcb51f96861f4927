/*
 * Awake makes this the instance, and HideGameUI and ShowGameUI toggle gameUI's active state.
 */
using UnityEngine;

public class GameScreen : MonoBehaviour
{
	public static GameScreen instance;

	public GameObject gameUI;

	void Awake()
	{
		instance = this;
	}

	public void HideGameUI()
	{
		gameUI.SetActive(false);
	}

	public void ShowGameUI()
	{
		gameUI.SetActive(true);
	}
}
