/*
 * Holds the English UI text for the shop: store titles, ownership and pet labels, purchase prompt
 * pieces, currency words and stat labels. As const values, they are copied into each use at
 * compile time.
 */
using UnityEngine;

public class StringContants  {
	
		public const  string buy_diamond_title = "Diamond Store";
		public const  string buy_coin_title = "Coin Store";
	public const  string buy_heart_title = "Peach Store";

		public const  string have_buy = "OWN";
	
		public const  string increase_level = "Upgrade";
		public const  string pet_spirit = "Power";
		public const  string max_level = "Supreme";
		public const  string raise_pet = "Raise";
	
		/// <summary>
		/// The leading and trailing spaces let the pieces be joined directly: whether_pay, "100"
		/// and coin give "Would you cost 100 coins".
		/// </summary>
		public const  string purchase = " to purchase: ";
		public const  string whether_pay = "Would you cost ";
		public const  string confirm_buy = "Sure";
		public const  string money_not_enough = "are not enough,would you like to buy some?";
	
		public const  string coin = " coins";
		public const  string diamond = " diamonds";
	
		public const  string diamond_head = "Diamonds ";
		public const  string coin_head = "Coins ";
	public const  string heart = " peaches";
		
	
		public const  string attack_distance = "Attack Range";
		public const  string attack_power = "Attack Power";
		public const  string unique_skill = "Unique skill";
		public const  string skill_cold_time = "Skill Cold Time";
	
		
	
}
