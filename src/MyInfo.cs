/*
 * Keeps the player's static profile and friend ranking arrays, and reads or updates the chosen
 * pet's experience and spirit. MarketItem.PetChoice is a 1-based slot into the ClientStaticArray
 * pet arrays, whose values are parsed from text on each read. Friend names, ids, avatars and
 * scores are parallel arrays that share one index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MyInfo : MonoBehaviour {
	public static string MyId = "168168122";
	public static string MyName;
	public static int MyNo;
	public static int MyScore;
	public static string MyAvatarUrl;
	public static string[] TankName;
	public static string[] TankId;
	public static int[] TankScore;
	public static Texture2D[] TankAvatar;
	
	/// <summary>
	/// Adds experience to the chosen pet's stored experience and recomputes its level, so a stored 480 plus
	/// 30 writes 510. When no pet is chosen it does nothing.
	/// </summary>
	public static void SetMyPetExperience(int experience)
    {
        if(MarketItem.PetChoice != 0)
        {
		    string storedExperience = ClientStaticArray.PetsStage[MarketItem.PetChoice - 1].ToString();
		    int newExperience = int.Parse(storedExperience) + experience;
		    ClientStaticArray.PetsStage[MarketItem.PetChoice - 1] = newExperience.ToString();
            ClientStaticArray.PetsLevel[MarketItem.PetChoice - 1] = SetWhenLogin.GetPetStage(newExperience.ToString());
		}
    }
	
	public static int GetMyPetExperience()
    {
        if(MarketItem.PetChoice > 0)
        {
		    string experience = ClientStaticArray.PetsStage[MarketItem.PetChoice - 1].ToString();
		    return int.Parse(experience);
		}
		return 0;
    }
	
	/// <summary>
	/// Spends spirit from the chosen pet, clamped at zero, so 20 minus 50 stores 0. The pet state
	/// is then recomputed from the new value.
	/// </summary>
	public static void DeductMyPetSpirit(int spent)
	{
        if(MarketItem.PetChoice != 0)
        {
		    string storedSpirit = ClientStaticArray.PetSpirit[MarketItem.PetChoice - 1].ToString();
		    int spirit = int.Parse(storedSpirit) - spent;
            if(spirit < 0)
            {
                spirit = 0;
            }
		    ClientStaticArray.PetSpirit[MarketItem.PetChoice - 1] = spirit.ToString();
            ClientStaticArray.PetState[MarketItem.PetChoice - 1] = SetWhenLogin.GetPetState(spirit.ToString());
		}
	}
	
	public static int GetMyPetSpirit()
	{
		if(MarketItem.PetChoice > 0)
        {
		    string spirit = ClientStaticArray.PetSpirit[MarketItem.PetChoice - 1].ToString();
		    return int.Parse(spirit);
		}
		return 0;
	}
	
	public static int GetPetID()
	{
		return MarketItem.PetChoice;
	}
	
	public static int GetHeroID()
	{
		return MarketItem.ChaChoice;
	}
	
	public static void SetFriendInfo(String[] name, String[] id)
	{
		TankName = name;
		TankId = id;
	}
	
	public static void SetMyAvatarArray(Texture2D[] avatar)
	{
		TankAvatar = avatar;
	}
	
	public static void SetFriendScore(int[] score)
	{
		TankScore = score;
    }
    /// <summary>
    /// Raises the player's ranking entry only when the new score beats it. MyNo is the player's
    /// 1-based position in TankScore, and nothing happens before a score array exists.
    /// </summary>
    public static void SetMyScore(int score)
    {
        if (TankScore != null)
        {
            if (score > TankScore[MyNo - 1])
            {
                TankScore[MyNo-1] = score;
            }
        }
    }
    /// <summary>
    /// Rebuilds scores to match TankId. Slot 0 takes MyScore. Every other friend takes the second
    /// field of the list row whose first field equals its id, and that score is also saved to
    /// PlayerPrefs under the id.
    /// </summary>
    public static void SetMyFriendsScore(List<string[]> list)
    {
        if (TankId != null)
        {
            TankScore = new int[TankId.Length];
            TankScore[0] = MyScore;
            for (int i = 1; i < TankId.Length; i++)
            {
                if (list.Count == 0)
                {
                    TankScore[i] = UnityEngine.Random.Range(10000, 50000);
                    continue;
                }
                else
                {
                    // Each row that does not match assigns a random score, but a later match
                    // overwrites it and breaks. A friend therefore ends with its listed score, or
                    // without one a random value from 10000 to 49999.
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (list[j][0] == TankId[i].ToString())
                        {
                            TankScore[i] = int.Parse(list[j][1]);
                            PlayerPrefs.SetInt(list[j][0], int.Parse(list[j][1]));
                            break;
                        }
                        TankScore[i] = UnityEngine.Random.Range(10000, 50000);
                        continue;
                    }
                }
            }
        }
    }
	
	public static void SetMyTreasure(string item, int amount)
	{
        switch (item)
        { 
            case "coin":
                MyTreasure.mCoin += amount;
                break;
            case "diamond":
                MyTreasure.mDiamond += amount;
                break;
            case "heart":
                MyTreasure.mHeart += amount;
                break;
        }
	}
}
