/*
 * Holds one mission's settings (title, objective, time limit, kill target, reward and an optional
 * prefab) as a serializable class, with a getter for each and a step that switches scene objects
 * on and off when the mission starts.
 */
using UnityEngine;

namespace AldeVia
{
	[System.Serializable]
	public class Level
	{
		public Level myLevel;
		public LevelType typeOfLevel;
		public bool activatePolice;
		public string titleOfLevel = "Level Title...";
		public string objectiveOfLevel = "Level Objective...";
		public float timeToComplete = 120f;
		public int target = 0,rewardOfLevel = 10;
		public GameObject MissionPrefab;
		public bool isEnableMission = false;
		public GameObject[] Actives,Deactives;
		
		/// <summary>
		/// The constructor points myLevel back at this instance, so each new Level refers to
		/// itself.
		/// </summary>
		public Level()
		{
			myLevel = this;
		}
		#region Start Up
		public enum LevelType
		{
			Ultimate_Killing, 
			Kill_Gangsters, 
            Vehicle_Steeling_Roaming,
            Bike_Steeling_Roaming,
            Heli_Steeling_Roaming
            }


        #endregion


        public GameObject getMissionPrefab()
		{
			return MissionPrefab;
		}  
		public int getTotalTarget()
		{
			return target;
		} 
        public void setObjective(string obj)
        {
            objectiveOfLevel = obj;
        }
		public string getObjective()
		{
			return objectiveOfLevel;
		} 
        public string getTitle()
        {
            return titleOfLevel;
        } 
		public int getReward()
		{
			return rewardOfLevel;
		}
		public float getTime()
		{
			return timeToComplete;
		}
		
		/// <summary>
		/// Does nothing unless isEnableMission is set. Every Actives object is switched on first,
		/// then every Deactives object off, so an object listed in both ends up inactive.
		/// </summary>
		public void EnableMission()
		{
			if(isEnableMission)
			{
				for(int i=0;i<Actives.Length;i++)
				{
					Actives[i].SetActive(true);
				}
				for(int i=0;i<Deactives.Length;i++)
				{
					Deactives[i].SetActive(false);
				}
			}
		}
	} 
}
