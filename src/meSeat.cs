/*
 * Records which customer occupies a seat and whether it is free, and resets both on level load and
 * game over through event handlers registered while enabled.
 */
using UnityEngine;

public class meSeat: MonoBehaviour
{
		
		public meCustomerLocation location;
		private meCustomer tCustomer = null;
		public
				bool
		isSeatAvailable = true;


		void OnDisable ()
		{
				Events.onGameOver -= OnGameOver;			
				Events.onLevelLoad -= OnLevelLoad;	
		}
		
		void OnEnable ()
		{
				Events.onGameOver += OnGameOver;
				Events.onLevelLoad += OnLevelLoad;
		}
		void OnLevelLoad ()
		{
				
				isSeatAvailable = true;
				tCustomer = null;
		}
		
		void OnGameOver ()
		{
				isSeatAvailable = true;
				tCustomer = null;
		}
		
		/// <summary>
		/// Assigning a customer also clears the coins at the seat's location; isSeatAvailable is
		/// left unchanged.
		/// </summary>
		public
				void
		SetCustomer (meCustomer thisC)
		{
				tCustomer = thisC;
				location.ResetCoins ();
		}
		
		public
				meCustomer
		getCustomer ()
		{
				return this.tCustomer;
		}
}
