/*
 * Expands each lobby entry into copies by its weight, then moves those copies into bullList in
 * random order, drawing without replacement.
 */
using System.Collections.Generic;
using Game.Network.Message;
using UnityEngine;

namespace Game.Data
{
	public class LobbyBullData
	{
		public List<LobbyMsg.LobbyBullDef> LobbyBullList = new List<LobbyMsg.LobbyBullDef>(); 
		public List<string> bullList = new List<string>();

		public void PrepareData()
		{
			List<string > dataList = new List<string>();

			foreach(var bullDef in LobbyBullList)
			{
				for (int i = 0; i < bullDef.iWeight; i++)
				{
					dataList.Add(bullDef.szBullContent);
				}
			}

			if (dataList.Count > 0)
			{
				float start = Time.realtimeSinceStartup;
				// Drawing stops after one second of real time, so a large pool may leave copies
				// undrawn; bullList is appended to and never cleared here.
				while (dataList.Count > 0 &&  Time.realtimeSinceStartup - start < 1.0f)
				{
					int index = Random.Range(0, dataList.Count);
					bullList.Add(dataList[index]);
					dataList.RemoveAt(index);
				}
			}
		}
	}
}
