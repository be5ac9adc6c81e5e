/*
 * Declares a static game-state event and holds a loading image; DoFadeInOnClearStage shows that
 * image and tweens its alpha to 1 over one second with DOTween.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;

namespace Gameplay {
	public class GameStateManager : MonoBehaviour {
		[HideInInspector]
		public GameObject mainCharacter;
		public Image imageLoading;
	
		DateTime startMoment;

		public delegate void GameStateChanged(GamePlay.GameStates gameState);

		public static event GameStateChanged gameStateChanged;

		public delegate void SpeedyChanged(float factor, bool baseSpeed);


		public void DoFadeInOnClearStage() {
			imageLoading.gameObject.SetActive (true);
			imageLoading.DOFade (1, 1);
		}
	}
}
