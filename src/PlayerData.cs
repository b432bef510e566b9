/*
 * Holds saved player values as plain public fields with no behaviour: float stats and counters,
 * two leaderboard lists, a name-to-score dictionary and one flag, marked Serializable so one
 * instance can be written and read whole.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
class PlayerData
{
   
	public float Heart;
	public float Hand;
	public float Eye;
	public float Uterus;
	public float Foot;
	public float LIntestine;
	public float SIntestine;
	public float SIntestine1;
	public float AHealth;
	public float AShield;
	public float HeartCounter;
	public float LICounter;
	public float SICounter;
	public float SICounter1;
	public float RoFAug;
	public float ShotDamage;
	public float HandCounter;
	public float FootCounter;
	public float UCounter;
	public float EyeCounter;
	public float UBombs;
	public float HSlider;
	public float DSlider;
	public float RoFSlider;
	public float BSlider;
	public float SHSlider;
	public float Score;

	/// <summary>
	/// These collections have no initializers here, so they stay null until code or a deserializer
	/// assigns them.
	/// </summary>
	public List<string> LeaderBoardName;
	public List<float> LeaderBoardScore;

	public Dictionary<string, float> ScoreDictionary;

	public bool Unleash;

}
