/*
 * Holds one immutable snapshot of game time: total time, time since the last update and a
 * slow-running flag. The values are fixed at construction and only read afterwards through the
 * properties.
 */
using System;

namespace VELVOLIA
{
	public class GameTime
	{
		private TimeSpan currentgametime;
		private TimeSpan currentelapsedtime;
		private bool isrunningslowly;

		/// <summary>
		/// Both spans start at zero and the game is not flagged as running slowly.
		/// </summary>
		public GameTime ()
		{
			currentgametime=currentelapsedtime=TimeSpan.Zero;
			isrunningslowly=false;
		    
		}

		/// <summary>
		/// Leaves IsRunningSlowly false; use the three-argument overload to set it.
		/// </summary>
		public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
		{
			currentgametime=totalGameTime;
			currentelapsedtime=elapsedGameTime;
			isrunningslowly = false;		    
		}

		public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime, Boolean isRunningSlowly)
		{
		    	currentgametime=totalGameTime;
		    	currentelapsedtime=elapsedGameTime;
		    	isrunningslowly = isRunningSlowly;		    
		}
		
		public TimeSpan ElapsedGameTime{
			get{return currentelapsedtime;}
		}
		
		public Boolean IsRunningSlowly{
			get{return isrunningslowly;}
		}
		
		public TimeSpan TotalGameTime{
			get{return currentgametime;}
		}

	}
}
