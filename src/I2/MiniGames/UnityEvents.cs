/*
 * Serializable concrete subclasses of generic UnityEvent, one per argument signature, so each can
 * be a serialized inspector field; the currency one passes an int plus an Action<bool> for the
 * receiver to answer.
 */
using UnityEngine;
using UnityEngine.Events;
using System;


namespace I2.MiniGames
{
	#region UnityEvents

	[Serializable] public class UnityEventString        : UnityEvent<string>            {}
	[Serializable] public class UnityEventInt           : UnityEvent<int>               {}
	[Serializable] public class UnityEventFloat         : UnityEvent<float>             {}
	[Serializable] public class UnityEventAudioClip     : UnityEvent<AudioClip,float>   {}
	[Serializable] public class UnityEventTransform     : UnityEvent<Transform>         {}
	[Serializable] public class UnityEventCurrencyCallbk : UnityEvent<int,Action<bool>> { }
	[Serializable] public class UnityEventTreasureHunt  : UnityEvent<MiniGame_Reward>   {}

	#endregion
}
